/*
 * Hides this object once its saved limit is reached and clamps the pref to that cap. The cap is 15
 * for "DurataMoltiplicatore" when durata is set, and otherwise 10,000,000 for
 * "LimiteMoltiplicatore".
 */
using UnityEngine;

public class DisattivaSeLimiteRaggiunto : MonoBehaviour {

	public bool durata;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		if (durata == true) {

			if (PlayerPrefs.GetFloat ("DurataMoltiplicatore") >= 15) {

				gameObject.SetActive (false);
			
				// Clamps an overshoot, so a saved 17.5 is written back as 15.
				PlayerPrefs.SetFloat ("DurataMoltiplicatore", 15);

			}

		} else {

			if (PlayerPrefs.GetInt("LimiteMoltiplicatore") >= 10000000) {
				
				gameObject.SetActive (false);
				
				PlayerPrefs.SetInt("LimiteMoltiplicatore", 10000000);

			}

		}
	
	}

}
