/*
 * Keeps its object across scene loads and slows time to 5% while A is held. AppenaAvviato is
 * cleared and saved on pause or quit.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		DontDestroyOnLoad (gameObject);
		if (Input.GetKey ("a")) {
			Time.timeScale = 0.05f;
		} else {
			Time.timeScale = 1;
		}
	}

	void OnApplicationPause(bool pauseStatus) {
		PlayerPrefs.SetInt ("AppenaAvviato", 0);
		PlayerPrefs.Save ();
	}

	void OnApplicationQuit() {
		PlayerPrefs.SetInt ("AppenaAvviato", 0);
		PlayerPrefs.Save ();
	}

}
