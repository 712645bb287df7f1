/*
 * Counts app starts down from four after the update flag is seen and hides this object once the
 * count reaches zero.
 */
using UnityEngine;



public class NuoveSfide : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("Aggiornato")==(int)ENUM_AVANZAMENTO.AVANZATO || PlayerPrefs.GetInt("Aggiornato")==(int)ENUM_AVANZAMENTO.NON_FATTO)
		{
			PlayerPrefs.SetInt("Aggiornato",(int)ENUM_AVANZAMENTO.AVANZATO_PRIMA_ACCENSIONE);
			PlayerPrefs.SetInt("Uscito",4);
		}
		// This runs on every start. The first start after the reset leaves 3, so the object shows
		// on three starts and hides from the fourth.
		PlayerPrefs.SetInt("Uscito",PlayerPrefs.GetInt("Uscito")-1);
		


	

		
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt("Uscito")<=0)
		{
			gameObject.SetActive(false);
		}
	}
}
