/*
 * Fades the sprite to fully transparent by easing its color each frame toward the same RGB with
 * zero alpha, at an easing rate that rises by aumentoVel every second; copiaVel holds the starting
 * rate.
 */
using UnityEngine;

public class ScendiSempreAlpha : MonoBehaviour {

	SpriteRenderer questo;
	Color colore;
	Color coloreSenzaAlpha;
	public float velocita;
	public float aumentoVel;
	public float copiaVel;

	// Use this for initialization
	void Start () {
		copiaVel = velocita;
		questo = GetComponent<SpriteRenderer> ();
		colore = questo.color;
		coloreSenzaAlpha = new Color (colore.r, colore.g, colore.b, 0);
	}
	
	// Update is called once per frame
	void Update () {
		questo.color = Color.Lerp (questo.color, coloreSenzaAlpha, Time.deltaTime * velocita);
		velocita += Time.deltaTime * aumentoVel;
	}
}
