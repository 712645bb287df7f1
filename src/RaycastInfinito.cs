/*
 * Handles the menu's two start buttons. A tap on NuovoGioco or CaricaGioco plays that button's
 * clip, calls Scambia on every LerpIniziale in the scene and starts a countdown; when it ends, the
 * scene named livello loads. NuovoGioco also zeroes the saved multiplier first.
 */
using UnityEngine;

public class RaycastInfinito : MonoBehaviour {
	public float timer;
	[HideInInspector]public bool scendi;
	GameObject[] tutto;
	bool nuovo;
	bool carica;
	public string livello;
	GameObject audioBottoniMenu;
	public AudioClip clipAvviaLivello;
	public AudioClip clipCaricaLivello;

	// Use this for initialization
	void Start () {
		audioBottoniMenu = GameObject.Find("AudioBottoniMenu");
		// Objects are collected once at start, so objects created later are not in tutto and get
		// no Scambia call.
		tutto = GameObject.FindObjectsOfType<GameObject>();


	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit))
			{
				if(hit.collider.gameObject.name=="NuovoGioco")
				{

					if(audioBottoniMenu!=null)
					{
						audioBottoniMenu.GetComponent<AudioSource>().clip = clipAvviaLivello;
						audioBottoniMenu.GetComponent<AudioSource>().Play();
					}
					PlayerPrefs.SetInt("SalvataggioMoltiplicatore",0);
					// Both flags are set together, and the countdown below needs both scendi and
					// nuovo before it loads the scene.
					scendi=nuovo=true;
					for(int i=0; i < tutto.Length; i++ )
					{
						if(tutto[i].GetComponent<LerpIniziale>()!=null)
						{
							tutto[i].GetComponent<LerpIniziale>().Scambia();
						}
					}
				}
				if(hit.collider.gameObject.name=="CaricaGioco")
				{
					if(audioBottoniMenu!=null)
					{
						audioBottoniMenu.GetComponent<AudioSource>().clip = clipCaricaLivello;
						audioBottoniMenu.GetComponent<AudioSource>().Play();
					}
					scendi=nuovo=true;
					for(int i=0; i < tutto.Length; i++ )
					{
						if(tutto[i].GetComponent<LerpIniziale>()!=null)
						{
							tutto[i].GetComponent<LerpIniziale>().Scambia();
						}
					}
				}
			}
		}
		if(scendi)
		{
			// timer counts down from its Inspector value; with 0.5, the transitions run for about
			// half a second before the scene loads.
			timer-=Time.deltaTime;
			if(timer<=0 && nuovo)
			{
				
				Application.LoadLevel(livello);
			}

		}
	}
}
