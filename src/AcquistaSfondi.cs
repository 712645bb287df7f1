/*
 * Lets the player buy backgrounds with the "Crediti" balance stored in PlayerPrefs. Each
 * background has a PlayerPrefs key equal to the name of a scene object, Sfondo1 to Sfondo11, where
 * 0 means not bought and 1 means bought. Start marks Sfondo0 as owned. On each left click Update
 * raycasts, and when the hit object is a purchase rectangle, its parent's name picks the matching
 * costo field. A purchase then deducts that cost, sets the key to 1 and plays the attached
 * AudioSource.
 */
using UnityEngine;

public class AcquistaSfondi : MonoBehaviour {

	/// <summary>
	/// These are prices set in the Inspector: costoN is charged for the object whose parent is
	/// named SfondoN, so costo1 belongs to Sfondo1. Sfondo0 has no price.
	/// </summary>
	public int costo1;
	public int costo2;
	public int costo3;
	public int costo4;
	public int costo5;
	public int costo6;
	public int costo7;
	public int costo8;
	public int costo9;
	public int costo10;
	public int costo11;



	// Use this for initialization
	void Start () 
	{
		// An unset key reads as 0, so the first run grants Sfondo0 as owned without any charge;
		// any stored value other than 0 is left unchanged.
		if(PlayerPrefs.GetInt("Sfondo0") == 0)
		{
			PlayerPrefs.SetInt ("Sfondo0", 1);
		}

	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// Only a collider named RettangoloAcquista counts, and the background is identified by
			// that collider's parent, not by the collider itself.
			if(Physics.Raycast(ray, out hit) && (hit.collider.gameObject.name=="RettangoloAcquista")) 
			{
				// A purchase needs three things: the parent name matches, the credits are strictly
				// above the price (100 credits cannot buy a 100-credit background), and the key
				// still reads 0, so an owned background is never charged again.
				if(hit.collider.gameObject.transform.parent.name == "Sfondo1" && PlayerPrefs.GetInt("Crediti") > costo1 && PlayerPrefs.GetInt(hit.collider.gameObject.transform.parent.name) == 0)
				{
					PlayerPrefs.SetInt("Crediti", PlayerPrefs.GetInt("Crediti") - costo1);
					// The key is read again after the deduction; because the outer test already
					// required 0, this branch runs, sets the key to 1 and plays the sound.
					if(PlayerPrefs.GetInt(hit.collider.gameObject.transform.parent.name) == 0)
					{
						PlayerPrefs.SetInt(hit.collider.gameObject.transform.parent.name, 1);	
						GetComponent<AudioSource>().Play();
					}
				}
				// This follows the same pattern as Sfondo1, using costo2 and the Sfondo2 key.
				if(hit.collider.gameObject.transform.parent.name == "Sfondo2" && PlayerPrefs.GetInt("Crediti") > costo2 && PlayerPrefs.GetInt(hit.collider.gameObject.transform.parent.name) == 0)
				{
					
					PlayerPrefs.SetInt("Crediti", PlayerPrefs.GetInt("Crediti") - costo2);
					if(PlayerPrefs.GetInt(hit.collider.gameObject.transform.parent.name) == 0)
					{
						PlayerPrefs.SetInt(hit.collider.gameObject.transform.parent.name, 1);
						GetComponent<AudioSource>().Play();
					}
				}
				if(hit.collider.gameObject.transform.parent.name == "Sfondo3" && PlayerPrefs.GetInt("Crediti") > costo3 && PlayerPrefs.GetInt(hit.collider.gameObject.transform.parent.name) == 0)
				{
					
					PlayerPrefs.SetInt("Crediti", PlayerPrefs.GetInt("Crediti") - costo3);
					if(PlayerPrefs.GetInt(hit.collider.gameObject.transform.parent.name) == 0)
					{
						PlayerPrefs.SetInt(hit.collider.gameObject.transform.parent.name, 1);
						GetComponent<AudioSource>().Play();
					}
				}
				// The blocks are separate ifs, not else-if, but at most one can match because each
				// compares the same parent name to a different literal.
				if(hit.collider.gameObject.transform.parent.name == "Sfondo4" && PlayerPrefs.GetInt("Crediti") > costo4 && PlayerPrefs.GetInt(hit.collider.gameObject.transform.parent.name) == 0)
				{
					PlayerPrefs.SetInt("Crediti", PlayerPrefs.GetInt("Crediti") - costo4);
					if(PlayerPrefs.GetInt(hit.collider.gameObject.transform.parent.name) == 0)
					{
						PlayerPrefs.SetInt(hit.collider.gameObject.transform.parent.name, 1);
						GetComponent<AudioSource>().Play();
					}
				}
				if(hit.collider.gameObject.transform.parent.name == "Sfondo5" && PlayerPrefs.GetInt("Crediti") > costo5 && PlayerPrefs.GetInt(hit.collider.gameObject.transform.parent.name) == 0)
				{
					PlayerPrefs.SetInt("Crediti", PlayerPrefs.GetInt("Crediti") - costo5);
					if(PlayerPrefs.GetInt(hit.collider.gameObject.transform.parent.name) == 0)
					{
						PlayerPrefs.SetInt(hit.collider.gameObject.transform.parent.name, 1);	
						GetComponent<AudioSource>().Play();
					}
				}
				if(hit.collider.gameObject.transform.parent.name == "Sfondo6" && PlayerPrefs.GetInt("Crediti") > costo6 && PlayerPrefs.GetInt(hit.collider.gameObject.transform.parent.name) == 0)
				{
					PlayerPrefs.SetInt("Crediti", PlayerPrefs.GetInt("Crediti") - costo6);
					if(PlayerPrefs.GetInt(hit.collider.gameObject.transform.parent.name) == 0)
					{
						PlayerPrefs.SetInt(hit.collider.gameObject.transform.parent.name, 1);
						GetComponent<AudioSource>().Play();
					}
				}
				if(hit.collider.gameObject.transform.parent.name == "Sfondo7" && PlayerPrefs.GetInt("Crediti") > costo7 && PlayerPrefs.GetInt(hit.collider.gameObject.transform.parent.name) == 0)
				{
					PlayerPrefs.SetInt("Crediti", PlayerPrefs.GetInt("Crediti") - costo7);
					if(PlayerPrefs.GetInt(hit.collider.gameObject.transform.parent.name) == 0)
					{
						PlayerPrefs.SetInt(hit.collider.gameObject.transform.parent.name, 1);
						GetComponent<AudioSource>().Play();
					}
				}
				if(hit.collider.gameObject.transform.parent.name == "Sfondo8" && PlayerPrefs.GetInt("Crediti") > costo8 && PlayerPrefs.GetInt(hit.collider.gameObject.transform.parent.name) == 0)
				{
					PlayerPrefs.SetInt("Crediti", PlayerPrefs.GetInt("Crediti") - costo8);
					if(PlayerPrefs.GetInt(hit.collider.gameObject.transform.parent.name) == 0)
					{
						PlayerPrefs.SetInt(hit.collider.gameObject.transform.parent.name, 1);	
						GetComponent<AudioSource>().Play();
					}
				}
				if(hit.collider.gameObject.transform.parent.name == "Sfondo9" && PlayerPrefs.GetInt("Crediti") > costo9 && PlayerPrefs.GetInt(hit.collider.gameObject.transform.parent.name) == 0)
				{
					PlayerPrefs.SetInt("Crediti", PlayerPrefs.GetInt("Crediti") - costo9);
					if(PlayerPrefs.GetInt(hit.collider.gameObject.transform.parent.name) == 0)
					{
						PlayerPrefs.SetInt(hit.collider.gameObject.transform.parent.name, 1);	
						GetComponent<AudioSource>().Play();
					}
				}
				if(hit.collider.gameObject.transform.parent.name == "Sfondo10" && PlayerPrefs.GetInt("Crediti") > costo10 && PlayerPrefs.GetInt(hit.collider.gameObject.transform.parent.name) == 0)
				{
					PlayerPrefs.SetInt("Crediti", PlayerPrefs.GetInt("Crediti") - costo10);
					if(PlayerPrefs.GetInt(hit.collider.gameObject.transform.parent.name) == 0)
					{
						PlayerPrefs.SetInt(hit.collider.gameObject.transform.parent.name, 1);	
						GetComponent<AudioSource>().Play();
					}
				}
				// This is the last background; a parent name outside Sfondo1 to Sfondo11 fails
				// every test, and the click does nothing.
				if(hit.collider.gameObject.transform.parent.name == "Sfondo11" && PlayerPrefs.GetInt("Crediti") > costo11 && PlayerPrefs.GetInt(hit.collider.gameObject.transform.parent.name) == 0)
				{
					PlayerPrefs.SetInt("Crediti", PlayerPrefs.GetInt("Crediti") - costo11);
					if(PlayerPrefs.GetInt(hit.collider.gameObject.transform.parent.name) == 0)
					{
						PlayerPrefs.SetInt(hit.collider.gameObject.transform.parent.name, 1);
						GetComponent<AudioSource>().Play();
					}
				}
			}

 
		}
	}
}
