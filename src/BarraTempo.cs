/*
 * Scales the bar's width to the share of the grid's multiplier timer that is left, tinted with the
 * grid's presi colour unless nonPrendereColore is set.
 */
using UnityEngine;

public class BarraTempo : MonoBehaviour {

	private GrigliaDiGioco griglia;
	public float velocita;
	private float percentuale;
	private float lungXiniz, lungXFin;
	private SpriteRenderer spritee;
	public bool nonPrendereColore;

	void Awake () {
		spritee = GetComponent<SpriteRenderer> ();
		// The width in the scene is taken as the full length, and the children take the starting
		// colour once.
		lungXiniz = transform.localScale.x;
		foreach (Transform t in transform) {
			t.GetComponent<SpriteRenderer> ().color = GetComponent<SpriteRenderer>().color;
		}
		griglia = GameObject.Find ("Griglia").GetComponent<GrigliaDiGioco> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (!nonPrendereColore)
			spritee.color = griglia.presi;
		if (velocita > 0) {
			if (griglia.moltiplicatore != 1 && griglia.scendiTimer) {
				// Example: timerMoltiplicatore 3 of copiaTimer 6 gives 50, so a starting width of
				// 2 eases toward 1. Outside an active multiplier the bar eases back to full width.
				percentuale = griglia.timerMoltiplicatore * 100 / griglia.copiaTimer;
				lungXFin = percentuale * lungXiniz / 100;
				transform.localScale = Vector3.Lerp (transform.localScale, new Vector3 (lungXFin, transform.localScale.y, transform.localScale.z), Time.deltaTime * velocita);
			} else {
				transform.localScale = Vector3.Lerp (transform.localScale, new Vector3 (lungXiniz, transform.localScale.y, transform.localScale.z), Time.deltaTime * velocita);
			}
		}
	}
}
