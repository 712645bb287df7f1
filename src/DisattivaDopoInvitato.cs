/*
 * Hides this object at start when the saved "FattoInviti" value equals 1; any other value leaves
 * it active.
 */
using UnityEngine;

public class DisattivaDopoInvitato : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		if (PlayerPrefs.GetInt ("FattoInviti") == 1) {
			
			gameObject.SetActive(false);

		}

	}

}
