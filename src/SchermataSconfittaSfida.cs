/*
 * Runs the defeat screen for challenge games. Start counts the game in PlayerPrefs, and Escape,
 * Torna or Riprova play a sound, call Scambia on every active LerpIniziale object and pick a
 * scene, which loads once timerAttesa has run down. Input is not locked after a choice, so a later
 * press runs Scambia again and can replace the chosen scene.
 */
using UnityEngine;

public class SchermataSconfittaSfida : MonoBehaviour {

	public float timerAttesa;
	/// <summary>
	/// An empty value means no choice yet; the countdown starts only once it holds a scene name.
	/// </summary>
	string daCaricare = string.Empty;

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("PartiteGiocate", PlayerPrefs.GetInt ("PartiteGiocate") + 1);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			GetComponent<AudioSource> ().Play ();
			GameObject[] tutto = FindObjectsOfType<GameObject>();
			for (int i = 0; i < tutto.Length; i++) {
				if (tutto [i].GetComponent<LerpIniziale> () != null) {
					tutto [i].GetComponent<LerpIniziale> ().Scambia ();
				}
			}
			// The active challenge number picks a page: up to 15 is Sfide1, then blocks of ten up
			// to 56–65 for Sfide6, so 30 gives Sfide3. At 66 or above no branch matches, and
			// daCaricare keeps its previous value.
			if (PlayerPrefs.GetInt ("SfidaAttivata") < 16) {
				daCaricare = "Sfide1";
			}
			if (PlayerPrefs.GetInt ("SfidaAttivata") > 15 && PlayerPrefs.GetInt ("SfidaAttivata") < 26) {
				daCaricare = "Sfide2";
			}
			if (PlayerPrefs.GetInt ("SfidaAttivata") > 25 && PlayerPrefs.GetInt ("SfidaAttivata") < 36) {
				daCaricare = "Sfide3";
			}
			if (PlayerPrefs.GetInt ("SfidaAttivata") > 35 && PlayerPrefs.GetInt ("SfidaAttivata") < 46) {
				daCaricare = "Sfide4";
			}
			if (PlayerPrefs.GetInt ("SfidaAttivata") > 45 && PlayerPrefs.GetInt ("SfidaAttivata") < 56) {
				daCaricare = "Sfide5";
			}
			if (PlayerPrefs.GetInt ("SfidaAttivata") > 55 && PlayerPrefs.GetInt ("SfidaAttivata") < 66) {
				daCaricare = "Sfide6";
			}
		}
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit)) {
				if (hit.collider.gameObject.name == "Torna") {
					GetComponent<AudioSource> ().Play ();
					GameObject[] tutto = FindObjectsOfType<GameObject>();
					for (int i = 0; i < tutto.Length; i++) {
						if (tutto [i].GetComponent<LerpIniziale> () != null) {
							tutto [i].GetComponent<LerpIniziale> ().Scambia ();
						}
					}
					// Same range mapping as the Escape branch.
					if (PlayerPrefs.GetInt ("SfidaAttivata") < 16) {
						daCaricare = "Sfide1";
					}
					if (PlayerPrefs.GetInt ("SfidaAttivata") > 15 && PlayerPrefs.GetInt ("SfidaAttivata") < 26) {
						daCaricare = "Sfide2";
					}
					if (PlayerPrefs.GetInt ("SfidaAttivata") > 25 && PlayerPrefs.GetInt ("SfidaAttivata") < 36) {
						daCaricare = "Sfide3";
					}
					if (PlayerPrefs.GetInt ("SfidaAttivata") > 35 && PlayerPrefs.GetInt ("SfidaAttivata") < 46) {
						daCaricare = "Sfide4";
					}
					if (PlayerPrefs.GetInt ("SfidaAttivata") > 45 && PlayerPrefs.GetInt ("SfidaAttivata") < 56) {
						daCaricare = "Sfide5";
					}
					if (PlayerPrefs.GetInt ("SfidaAttivata") > 55 && PlayerPrefs.GetInt ("SfidaAttivata") < 66) {
						daCaricare = "Sfide6";
					}
				}
				if (hit.collider.gameObject.name == "Riprova") {
					GetComponent<AudioSource> ().Play ();
					GameObject[] tutto = FindObjectsOfType<GameObject>();
					for (int i = 0; i < tutto.Length; i++) {
						if (tutto [i].GetComponent<LerpIniziale> () != null) {
							tutto [i].GetComponent<LerpIniziale> ().Scambia ();
						}
					}
					// Retrying skips the range mapping and always goes to PartitaSfida.
					daCaricare = "PartitaSfida";
				}
			}
		}
		if (daCaricare != string.Empty) {
			timerAttesa -= Time.deltaTime;
			if (timerAttesa <= 0) {
				Application.LoadLevel (daCaricare);
			}
		}
	}
}
