/*
 * Deactivates the object at start unless each listed number's Sfida pref equals 2; an empty list
 * keeps it active.
 */
using UnityEngine;

public class AttivaSoloSeSfideCompletate : MonoBehaviour {

	public int[] sfide;
	
	void Start () {
		bool fatte = true;
		for (int i = 0; i < sfide.Length; i++)
			if (PlayerPrefs.GetInt ("Sfida" + sfide [i]) != 2) fatte = false;
		if (!fatte)
			gameObject.SetActive (false);
	}

	void Update () {
	}
}
