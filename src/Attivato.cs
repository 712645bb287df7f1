/*
 * Fades the child sprites between transparent and the first child's starting colour, and while the
 * grid has points eases toward an offset from its last touch point. With aumenta set, t drives a
 * repeating fade in and out; diminuisci fades the sprites out, and scendi overrides both with a
 * fade out at fixed speed 6.
 */
using UnityEngine;

public class Attivato : MonoBehaviour {

	// Use this for initialization
	public bool aumenta;
	public bool diminuisci;
	public float velocita;
	private Color coloreF, coloreI;

	public GrigliaDiGioco griglia;
	public bool aum = false, dim = false;
	public float t;
	public bool scendi;
	void Start () {
		aum = true;
		coloreF = transform.GetChild (0).GetComponent<SpriteRenderer> ().color;
		// coloreI is the same colour at zero alpha, and every child starts from it.
		coloreI = new Color (coloreF.r, coloreF.g, coloreF.b, 0);
		foreach (Transform figlio in transform) {
			figlio.gameObject.GetComponent<SpriteRenderer>().color = coloreI;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (griglia.punti > 0) {
			transform.position = Vector3.Lerp (transform.position, new Vector3 (griglia.posToccato.x - 0.028f, griglia.posToccato.y - 0.772f, transform.position.z), Time.deltaTime * 8);
		}
		if (!scendi) {
			if (aumenta) { 
				foreach (Transform figlio in transform) {
					if (aum)
						figlio.GetComponent<SpriteRenderer> ().color = Color.Lerp (coloreI, coloreF, t);
					if (dim)
						figlio.GetComponent<SpriteRenderer> ().color = Color.Lerp (coloreF, coloreI, t);
					// A 0.02 alpha margin ends each half: with full alpha, the fade in flips at t
					// of 0.98, about 0.49 s at velocita 2. The break leaves the remaining children
					// unchanged for this frame.
					if (figlio.GetComponent<SpriteRenderer> ().color.a + 0.02f >= coloreF.a && aum) {
						aum = false;
						dim = true;
						figlio.GetComponent<SpriteRenderer> ().color = coloreF;
						t = 0;
						break;
					} else if (figlio.GetComponent<SpriteRenderer> ().color.a - 0.02f <= coloreI.a && dim) {
						figlio.GetComponent<SpriteRenderer> ().color = coloreI;
						aum = true;
						dim = false;
						t = 0;
						break;
					}
				}
				t += Time.deltaTime * velocita;
			}
			if (diminuisci) {
				foreach (Transform figlio in transform) {
					figlio.GetComponent<SpriteRenderer> ().color = Color.Lerp (figlio.GetComponent<SpriteRenderer> ().color, coloreI, Time.deltaTime * velocita);
				}
			}
		} else {
			foreach (Transform figlio in transform) {
				figlio.GetComponent<SpriteRenderer> ().color = Color.Lerp (figlio.GetComponent<SpriteRenderer> ().color, coloreI, Time.deltaTime * 6);
			}
		}
	}
}
