/*
 * Shows this sprite only while "ColoreCaselleComeMoltiplicatore" is saved as 1, checking every
 * frame so a change made elsewhere appears at once.
 */
using UnityEngine;

public class TickColoreCaselle : MonoBehaviour {

	void Start () {
		if (PlayerPrefs.GetInt ("ColoreCaselleComeMoltiplicatore") == 1) {
			gameObject.GetComponent<SpriteRenderer>().enabled = true;
		}else{
			gameObject.GetComponent<SpriteRenderer>().enabled = false;
		}
	}

	void Update () {
		if (PlayerPrefs.GetInt ("ColoreCaselleComeMoltiplicatore") == 1) {
			gameObject.GetComponent<SpriteRenderer>().enabled = true;
		}else{
			gameObject.GetComponent<SpriteRenderer>().enabled = false;
		}
	}
}
