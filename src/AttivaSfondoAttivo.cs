/*
 * Shows the child backgrounds whose PlayerPrefs value under their own name is 2, then re-runs
 * Awake on the GestisciLerp found on Script. With aggiorna set, Update repeats this sync every
 * frame and hides the other children. Otherwise Update waits until SfondoNO or Sfondo2 is active
 * in the hierarchy and then sets cameraComeMoltiplicatore on the grid once.
 */
using UnityEngine;

public class AttivaSfondoAttivo : MonoBehaviour {

	// Use this for initialization
	private bool settato;
	public bool aggiorna;
	void Start () {
		int i = 0;
		foreach (Transform t in transform) {
			if (PlayerPrefs.GetInt (t.name) == 2) {
				t.gameObject.SetActive (true);
				i++;
			}
		}
		if (i > 1) {
			foreach (Transform t in transform) {
				if (PlayerPrefs.GetInt (t.name) == 2 && t.gameObject.name != "SfondoNO")
					t.gameObject.SetActive (true);
			}
		}
		GameObject.Find ("Script").GetComponent<GestisciLerp> ().Awake ();
	}
	
	// Update is called once per frame
	void Update () {
		if (aggiorna) {
			foreach (Transform t in transform) {
				if (PlayerPrefs.GetInt (t.name) == 2)
					t.gameObject.SetActive (true);
				else t.gameObject.SetActive(false);
			}
			GameObject.Find ("Script").GetComponent<GestisciLerp> ().Awake ();
		}
		if (!settato && !aggiorna) {
			if (transform.FindChild ("SfondoNO").gameObject.activeInHierarchy) {
				GameObject.Find ("Griglia").GetComponent<GrigliaDiGioco>().cameraComeMoltiplicatore = true;
				settato = true;
			}

			if (transform.FindChild ("Sfondo2").gameObject.activeInHierarchy) {
				if (PlayerPrefs.GetString("TemaAttivato") == "Scuro")
					transform.FindChild ("Sfondo2").gameObject.GetComponent<ColoreComeSfondoCamera> ().enabled = false;
				GameObject.Find ("Griglia").GetComponent<GrigliaDiGioco>().cameraComeMoltiplicatore = true;
				settato = true;
			}
		}
	}
}
