/*
 * At Awake, picks the background the player has selected and gives a slightly more transparent
 * version of its color to LerpIniziale as coloreFinale.
 */
using UnityEngine;

public class ColoreInBaseASfondo : MonoBehaviour {

	public Color[] coloreSfondo;

	bool testo;
	bool sprite;

	int indice;

	// Use this for initialization
	void Awake () {

		//ciclo per trovare il colore attualmente utilizzato

		for (int z = 0; z < 20; z++) {
		
			if (PlayerPrefs.GetInt ("Sfondo" + z) == 2) {
			
				indice = z;
			
			}
		
		}

		// Lowers every alpha by 0.3 in place, for example 1.0 becomes 0.7.
		for (int x = 0; x < coloreSfondo.Length; x++) {
			
			coloreSfondo [x] = new Color (coloreSfondo [x].r, coloreSfondo [x].g, coloreSfondo [x].b, coloreSfondo [x].a - 0.3f);

		}

		if (GetComponent<TextMesh> () != null) {

			testo = true;

		} else {
			
			sprite = true;
			
		}

		if (sprite == true) {
			
			GetComponent<LerpIniziale> ().coloreFinale = coloreSfondo [indice];

		}

		if (testo == true) {
			
			GetComponent<LerpIniziale> ().coloreFinale = coloreSfondo [indice];

		}

	}

}
