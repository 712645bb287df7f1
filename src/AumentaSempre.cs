/*
 * Fades a sprite to transparent while growing it toward scalaFin with an accelerating ease.
 * Resetta moves the sprite and restores the starting scale, alpha and speeds captured in Start.
 */
using UnityEngine;

public class AumentaSempre : MonoBehaviour {

	Vector3 scalaIn;
	public Vector3 scalaFin;
	public float velocita;
	public float aumentoVel;
	public float aumentoAumento;
	public float maxAlpha;
	float copiaVel;
	float copiaAum;

	void Start () {
		scalaIn = transform.localScale;
		copiaVel = velocita;
		copiaAum = aumentoVel;
	}

	void Update () {
		GetComponent<SpriteRenderer> ().color = Color.Lerp (GetComponent<SpriteRenderer> ().color, new Color (GetComponent<SpriteRenderer> ().color.r, GetComponent<SpriteRenderer> ().color.g, GetComponent<SpriteRenderer> ().color.b, 0), Time.deltaTime * velocita);
		transform.localScale = Vector3.Lerp (transform.localScale, scalaFin, Time.deltaTime * velocita);
		// Each frame closes Time.deltaTime * velocita of the remaining gap, so velocita 2 at 0.02
		// s closes 4%. velocita then grows by aumentoVel, which itself grows by aumentoAumento.
		velocita += Time.deltaTime * aumentoVel;
		aumentoVel += Time.deltaTime * aumentoAumento;
	}

	public void Resetta (Vector3 pos) {
		transform.position = new Vector3 (pos.x, pos.y, transform.position.z);
		transform.localScale = scalaIn;
		GetComponent<SpriteRenderer> ().color = new Color (GetComponent<SpriteRenderer> ().color.r, GetComponent<SpriteRenderer> ().color.g, GetComponent<SpriteRenderer> ().color.b, maxAlpha);
		velocita = copiaVel;
		aumentoVel = copiaAum;
	}
}
