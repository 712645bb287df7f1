/*
 * Settings screen handler: a tap raycast from the main camera toggles two saved PlayerPrefs flags,
 * DebugFPSAttivo when the colliderFPS object is hit and ColoreCaselleComeMoltiplicatore when an
 * object named TickColori is hit, and after any hit AggiornaTicks fades the FPS tick mark in or
 * out through its LerpIniziale component.
 */
using UnityEngine;

public class Impostazioni : MonoBehaviour {
	public GameObject colliderFPS;
	public GameObject tickFPS;

	void Start () {
		AggiornaTicks ();
	}

	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Ray raggio = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (raggio, out hit)) {//se il raggio tocca qualcosa
				if (hit.collider.gameObject == colliderFPS) {
					if (PlayerPrefs.GetInt ("DebugFPSAttivo") == 0) {
						PlayerPrefs.SetInt ("DebugFPSAttivo", 1);
					} else {
						PlayerPrefs.SetInt ("DebugFPSAttivo", 0);
					}
				}
				if (hit.collider.gameObject.name == "TickColori") {
					if (PlayerPrefs.GetInt ("ColoreCaselleComeMoltiplicatore") == 1) {
						PlayerPrefs.SetInt ("ColoreCaselleComeMoltiplicatore", 0);
					} else {
						PlayerPrefs.SetInt ("ColoreCaselleComeMoltiplicatore", 1);
					}
				}
				AggiornaTicks ();
			}
		}	
	}
	/// <summary>
	/// Both branches restart the fade at speed 13 and keep the current RGB; only the target alpha
	/// differs, 0 when the debug flag is 0 or missing (GetInt returns 0 for a missing key) and 1
	/// otherwise.
	/// </summary>
	public void AggiornaTicks(){
		if (PlayerPrefs.GetInt ("DebugFPSAttivo") == 0) {
			tickFPS.GetComponent<LerpIniziale> ().velocita = 13;
			tickFPS.GetComponent<LerpIniziale> ().coloreFinale = new Color (tickFPS.GetComponent<LerpIniziale> ().coloreFinale.r,
				tickFPS.GetComponent<LerpIniziale> ().coloreFinale.g,
				tickFPS.GetComponent<LerpIniziale> ().coloreFinale.b, 0);
		} else {
			tickFPS.GetComponent<LerpIniziale> ().velocita = 13;
			tickFPS.GetComponent<LerpIniziale> ().coloreFinale = new Color (tickFPS.GetComponent<LerpIniziale> ().coloreFinale.r,
				tickFPS.GetComponent<LerpIniziale> ().coloreFinale.g,
				tickFPS.GetComponent<LerpIniziale> ().coloreFinale.b, 1);
		}
	}
}
