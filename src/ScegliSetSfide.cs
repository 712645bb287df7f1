/*
 * Menu for picking one of six challenge sets. A click whose raycast hits set1 to set6 plays clip,
 * stores the matching scene name Sfide1 to Sfide6 in livello and calls Scambia on every
 * LerpIniziale found at Start. While livello is non-empty, attesa counts down each frame, and once
 * it drops below zero the chosen scene is loaded.
 */
using UnityEngine;

public class ScegliSetSfide : MonoBehaviour 
{
	public GameObject set1;
	public GameObject set2;
	public GameObject set3;
	public GameObject set4;
	public GameObject set5;
	public GameObject set6;
	/// <summary>
	/// Seconds to wait after a selection before loading. Counting begins only once livello is set.
	/// </summary>
	public float attesa;
	public string livello = string.Empty;
	GameObject[] tutto;
	public AudioClip clip;

	// Use this for initialization
	void Start () 
	{
		 // The objects are captured once here, so only those that exist at Start get Scambia.
		 tutto = GameObject.FindObjectsOfType<GameObject>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(livello != string.Empty)
		{
			attesa-=Time.deltaTime;
		}

		// A later click during the countdown overwrites livello without restarting attesa, so the
		// last set chosen before expiry is the one loaded.
		if(attesa < 0)
		{
			Application.LoadLevel(livello);
		}

		if(Input.GetMouseButtonDown(0))
		{
			Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			if(Physics.Raycast(r,out hit))
			{
				// The six branches differ only in the scene name. Adding a set needs a new field
				// and a matching block here.
				if(hit.collider.gameObject == set1)
				{
					// This requires an AudioSource on this object; ScegliModalitaOnline checks for
					// one first. Assigning clip replaces any clip set on the source.
					GetComponent<AudioSource>().clip = clip;
					GetComponent<AudioSource>().Play();
					livello = "Sfide1";

					for (int i = 0; i < tutto.Length; i++) 
					{
						if(tutto[i].GetComponent<LerpIniziale>() != null){ tutto[i].GetComponent<LerpIniziale>().Scambia();}	
					}
				}
				
				if(hit.collider.gameObject == set2)
				{
					GetComponent<AudioSource>().clip = clip;
					GetComponent<AudioSource>().Play();
					livello = "Sfide2";

					for (int i = 0; i < tutto.Length; i++) 
					{
						if(tutto[i].GetComponent<LerpIniziale>() != null){ tutto[i].GetComponent<LerpIniziale>().Scambia();}	
					}
				}
				
				if(hit.collider.gameObject == set3)
				{
					GetComponent<AudioSource>().clip = clip;
					GetComponent<AudioSource>().Play();
					livello = "Sfide3";
					
					for (int i = 0; i < tutto.Length; i++) 
					{
						if(tutto[i].GetComponent<LerpIniziale>() != null){ tutto[i].GetComponent<LerpIniziale>().Scambia();}	
					}
				}

				if(hit.collider.gameObject == set4)
				{
					GetComponent<AudioSource>().clip = clip;
					GetComponent<AudioSource>().Play();
					livello = "Sfide4";

					for (int i = 0; i < tutto.Length; i++) 
					{
						if(tutto[i].GetComponent<LerpIniziale>() != null){ tutto[i].GetComponent<LerpIniziale>().Scambia();}	
					}
				}
				
				if(hit.collider.gameObject == set5)
				{
					GetComponent<AudioSource>().clip = clip;
					GetComponent<AudioSource>().Play();
					livello = "Sfide5";

					for (int i = 0; i < tutto.Length; i++) 
					{
						if(tutto[i].GetComponent<LerpIniziale>() != null){ tutto[i].GetComponent<LerpIniziale>().Scambia();}	
					}
				}
				
				if(hit.collider.gameObject == set6)
				{
					GetComponent<AudioSource>().clip = clip;
					GetComponent<AudioSource>().Play();
					livello = "Sfide6";
					
					for (int i = 0; i < tutto.Length; i++) 
					{
						if(tutto[i].GetComponent<LerpIniziale>() != null){ tutto[i].GetComponent<LerpIniziale>().Scambia();}	
					}
				}
			}
		}
	}
}
