/*
 * Shows connesso when logged into Facebook and disconnesso otherwise, then calls Awake on the
 * GestisciLerp of the object named "Script". With aggiorna set, this whole check repeats every
 * frame.
 */
using UnityEngine;

public class ConnessoSuFB : MonoBehaviour {

	public GameObject connesso;
	public GameObject disconnesso;

	public bool aggiorna;

	GestisciLerp script;

	// Use this for initialization
	void Awake () {
		
		// Runs before Start, so script is ready when Start uses it.
		script = GameObject.Find ("Script").GetComponent<GestisciLerp> ();

	}

	void Start () {
	
		if (FB.IsLoggedIn == true) {
		
			connesso.SetActive (true);
			disconnesso.SetActive (false);

			script.Awake ();
		
		} else {
			
			connesso.SetActive (false);
			disconnesso.SetActive (true);

			script.Awake ();
			
		}

	}
	
	// Update is called once per frame
	void Update () {

		if (aggiorna == true) {
			
			Start();

		}
	
	}

}
