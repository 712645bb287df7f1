/*
 * Mutes the AudioSource at start when the "Volume" pref is 0, and also when it is unset, since
 * GetInt then returns 0.
 */
using UnityEngine;

public class DisattivaVolume : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		if (PlayerPrefs.GetInt ("Volume") == 0) {
			
			GetComponent<AudioSource>().volume = 0;
			
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
