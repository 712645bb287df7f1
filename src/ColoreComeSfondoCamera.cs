/*
 * Keeps this sprite the same color as the main camera's background on every frame.
 */
using UnityEngine;

public class ColoreComeSfondoCamera : MonoBehaviour {

	public bool senzaAlpha;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// With senzaAlpha set, only RGB is copied and the sprite keeps its own alpha, so fades on
		// it survive; otherwise the background's alpha replaces it too.
		if (senzaAlpha) {

			GetComponent<SpriteRenderer> ().color = new Color (Camera.main.backgroundColor.r, Camera.main.backgroundColor.g, Camera.main.backgroundColor.b, GetComponent<SpriteRenderer> ().color.a);

		} else {
			
			GetComponent<SpriteRenderer> ().color = Camera.main.backgroundColor;

		}

	}

}
