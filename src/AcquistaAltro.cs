/*
 * Sells two upgrades stored in PlayerPrefs, the multiplier limit and its duration, for the shared
 * "Crediti" balance. Each frame Update derives both prices from the stored values, shows them in
 * the two TextMesh labels in the chosen language, and on a left click raycasts to buy whichever
 * button was hit.
 */
using UnityEngine;

public class AcquistaAltro : MonoBehaviour {

	public TextMesh costo;
	string costoInt;
	public TextMesh costo2;
	string costoInt2;
	// Use this for initialization
	void Start () {
		// A missing key reads as 0, so zero is treated as unset and given its default.
		if(PlayerPrefs.GetInt("LimiteMoltiplicatore") == 0)
		{
			PlayerPrefs.SetInt("LimiteMoltiplicatore", 4096);
		}
		if(PlayerPrefs.GetFloat("DurataMoltiplicatore") == 0)
		{
			PlayerPrefs.SetFloat("DurataMoltiplicatore", 10f);
		}
	}
	
	// Update is called once per frame
	void Update () {

		// Holding i resets both upgrades on every frame it is held; holding a adds one credit per
		// frame.
		if(Input.GetKey("i"))
		{
			PlayerPrefs.SetInt("LimiteMoltiplicatore", 4096);
			PlayerPrefs.SetFloat("DurataMoltiplicatore", 10f);
		}

		if(Input.GetKey("a"))
		{
			PlayerPrefs.SetInt("Crediti", PlayerPrefs.GetInt("Crediti") + 1);
		}

		// Integer division: a limit of 4096 costs (4096/4096)*8 = 8, and 8192 costs 16.
		costoInt = (((PlayerPrefs.GetInt("LimiteMoltiplicatore")) / 4096) * 8).ToString();
		costoInt2 = (((PlayerPrefs.GetFloat("DurataMoltiplicatore") - 10) * 20)).ToString();
		// A duration of 10 gives (10-10)*20 = 0, which is raised to the minimum of 10; 12.5 gives
		// 50.
		if(System.Convert.ToSingle(costoInt2) < 10)
		{
			costoInt2 = "10";
		}
		if(PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN)
		{
			costo.text = "Costo: " + costoInt + " crediti";
		}
		if(PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH)
		{
			costo.text = "Cost: " + costoInt + " credits";
		}
		costoInt2 = (System.Convert.ToInt32(System.Convert.ToSingle(costoInt2))).ToString();

		if(PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN)
		{
			costo2.text = "Costo: " + costoInt2 + " crediti";
		}
		if(PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH)
		{
			costo2.text = "Cost: " + costoInt2 + " credits";
		}

		if(Input.GetMouseButtonDown(0))
		{
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray, out hit)) 
			{
				// Credits must be strictly greater than the price, and the amount charged is this
				// frame's price, computed before the doubling.
				if(hit.collider.gameObject.name == "AumentaMoltiplicatore" && PlayerPrefs.GetInt("Crediti") > System.Convert.ToSingle(costoInt))
				{	
					GetComponent<AudioSource> ().Play ();
					if(PlayerPrefs.GetInt("LimiteMoltiplicatore") > 10000000)
					{
						PlayerPrefs.SetInt("LimiteMoltiplicatore", 10000000);
					}
					PlayerPrefs.SetInt("LimiteMoltiplicatore", PlayerPrefs.GetInt ("LimiteMoltiplicatore") * 2);
					PlayerPrefs.SetInt("Crediti", PlayerPrefs.GetInt("Crediti") - System.Convert.ToInt32(costoInt));
				}
				if(hit.collider.gameObject.name == "AumentaDurata" && PlayerPrefs.GetInt("Crediti") > System.Convert.ToSingle(costoInt2))
				{	
					
					GetComponent<AudioSource>().Play();
					// Each purchase adds 0.5, and the result is capped at 15.
					PlayerPrefs.SetFloat("DurataMoltiplicatore", PlayerPrefs.GetFloat("DurataMoltiplicatore") + 0.5f);
					if(PlayerPrefs.GetFloat("DurataMoltiplicatore") > 15)
					{
						PlayerPrefs.SetFloat("DurataMoltiplicatore", 15);
					}
					PlayerPrefs.SetInt("Crediti", PlayerPrefs.GetInt("Crediti") - System.Convert.ToInt32(costoInt2));
				}
			}
		}
	}
}
