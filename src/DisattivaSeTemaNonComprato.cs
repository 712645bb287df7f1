/*
 * Hides this object at start when the int pref keyed by its parent's name is 0 or unset, since
 * GetInt defaults to 0; a parent is required.
 */
using UnityEngine;

public class DisattivaSeTemaNonComprato : MonoBehaviour {

	// Use this for initialization
	void Start () {

		if (PlayerPrefs.GetInt (transform.parent.name) == 0) {
		
			gameObject.SetActive (false);

		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
