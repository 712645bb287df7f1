/*
 * Lets the player pick one of three targets, by clicking its collider or by pressing Escape for
 * the one behind nnt. It then plays a sound, calls Scambia on every object carrying LerpIniziale,
 * and after a delay loads the scene tied to the choice. The three flags act as one latch: once any
 * is set, further clicks and Escape are ignored and the countdown runs.
 */
using UnityEngine;

public class ScegliTutorial : MonoBehaviour {

	public GameObject tutNorm;
	public GameObject scritte;
	public GameObject nnt;
	public float attesa; // per la lettura della frase
	bool presoT;
	bool presoS;
	bool presoNN;
	/// <summary>
	/// Snapshot of the scene's active objects, taken once in Start, so objects created later are
	/// never passed to Scambia.
	/// </summary>
	GameObject[] tutto;

	// Use this for initialization
	void Start () {
		tutto = FindObjectsOfType<GameObject> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Escape counts as the nnt choice, and it is tested before the click, so on a frame with
		// both the click is ignored.
		if (Input.GetKeyDown (KeyCode.Escape) && presoNN == false && presoT == false && presoS == false) {
			presoNN = true;
			GetComponent<AudioSource> ().Play ();
			for (int i = 0; i < tutto.Length; i++) {
				if (tutto [i].GetComponent<LerpIniziale> () != null) {
					tutto [i].GetComponent<LerpIniziale> ().Scambia ();
				}
			}
		}
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit)) {
				if (presoS == false && presoT == false && presoNN == false) {
					if (hit.collider.gameObject == tutNorm) {
						presoT = true;
						GetComponent<AudioSource> ().Play ();
						for (int i = 0; i < tutto.Length; i++) {
							if (tutto [i].GetComponent<LerpIniziale> () != null) {
								tutto [i].GetComponent<LerpIniziale> ().Scambia ();
							}
						}
					}
					if (hit.collider.gameObject == scritte) {
						presoS = true;
						GetComponent<AudioSource> ().Play ();
						for (int i = 0; i < tutto.Length; i++) {
							if (tutto [i].GetComponent<LerpIniziale> () != null) {
								tutto [i].GetComponent<LerpIniziale> ().Scambia ();
							}
						}
					}
					if (hit.collider.gameObject == nnt) {
						presoNN = true;
						GetComponent<AudioSource> ().Play ();
						for (int i = 0; i < tutto.Length; i++) {
							if (tutto [i].GetComponent<LerpIniziale> () != null) {
								tutto [i].GetComponent<LerpIniziale> ().Scambia ();
							}
						}
					}
				}
			}
		}

		if (presoS == true || presoT == true || presoNN == true) {
			attesa -= Time.deltaTime;
		}
		// This is reached only after a choice has started the countdown, unless attesa starts
		// below zero. presoS takes precedence over presoNN, and the remaining case (presoT) loads
		// IstruzioniBase.
		if (attesa < 0) {
			if (presoS == true) {
				Application.LoadLevel ("Tutorial");
			} else {
				if (presoNN == true) {
					Application.LoadLevel ("MenuIniziale");
				} else {
					Application.LoadLevel ("IstruzioniBase");
				}
			}
		}
	}
}
