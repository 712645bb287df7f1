/*
 * Switches a saved Volume setting between 1 and 0 when its sprite object is clicked, and every
 * frame shows the max or min sprite to match.
 */
using UnityEngine;

public class GestisciVolume : MonoBehaviour {
    public GameObject spritee;

    public Sprite max;
    public Sprite min;

	void Start () {
        // PlayerPrefs.GetInt returns 0 for a missing key, so on the first launch the volume starts
        // at 1, and this block never runs again.
        if (PlayerPrefs.GetInt("PrimoAvvioVolume") == 0) {
            PlayerPrefs.SetInt("PrimoAvvioVolume",1);
            PlayerPrefs.SetInt("Volume",1);
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0)) {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		    RaycastHit hit;
			if (Physics.Raycast(ray, out hit)) {
                if (hit.collider.gameObject == spritee) {
                    if (PlayerPrefs.GetInt("Volume") == 0) {
                        PlayerPrefs.SetInt("Volume",1);
                    }
                    else {
                        PlayerPrefs.SetInt("Volume",0);
                    }
		        }
            }
        }

        if (PlayerPrefs.GetInt("Volume") == 1) {
            spritee.GetComponent<SpriteRenderer>().sprite = max;
        }
        else if (PlayerPrefs.GetInt("Volume") == 0) {
            spritee.GetComponent<SpriteRenderer>().sprite = min;
        }
	}
}
