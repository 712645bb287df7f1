/*
 * Holds per-object animation settings for GestisciLerp. Awake records the object's current
 * position, scale and rotation as the final values and snaps it to the initial ones. Scambia swaps
 * start and end values so the next run plays in reverse.
 */
using UnityEngine;

public class LerpIniziale : MonoBehaviour {

	public bool posizione, scala, colore, rotazione, evita, coloreImage, coloreText;
	public float velocita;
	public float aumentoVelocita;
	public float attesa;

	public Vector3 posIniziale;
	public Vector3 scalaIniziale;
	public Vector3 rotazioneIniziale;
	public Color coloreIniziale;
	public Color coloreFinale;

	/// <summary>
	/// These targets are filled in Awake from the object's placement, not set by hand.
	/// </summary>
	[HideInInspector]
	public Vector3 posFinale;
	[HideInInspector]
	public Vector3 scalaFinale;
	[HideInInspector]
	public Vector3 rotazioneFinale;
	[HideInInspector]
	public bool textMesh;
	[HideInInspector]
	public bool sprite;
	[HideInInspector]
	public float copiaVelocita;

	public void Awake () {
		copiaVelocita = velocita;
		if (posizione) {
			posFinale = transform.position;
			transform.position = posIniziale;
		}
		if (scala) {
			scalaFinale = transform.localScale;
			transform.localScale = scalaIniziale;
		}
		if (colore) {
			// If both a TextMesh and a SpriteRenderer exist, both are coloured. Image and Text
			// need their own flags and their component present.
			if (GetComponent<TextMesh> () != null) {
				textMesh = true;
				GetComponent<TextMesh> ().color = coloreIniziale;
			}
			
			if (GetComponent<SpriteRenderer> () != null) {
				sprite = true;
				GetComponent<SpriteRenderer> ().color = coloreIniziale;
			}
		}
		if (rotazione) {
			rotazioneFinale = transform.rotation.eulerAngles;
			transform.rotation = Quaternion.Euler (rotazioneIniziale);
		}
		if (coloreImage) {
			GetComponent<UnityEngine.UI.Image> ().color = coloreIniziale;
		}
		if (coloreText) {
			GetComponent<UnityEngine.UI.Text> ().color = coloreIniziale;
		}
	}

	public void Scambia () {
		// Restores the speed that GestisciLerp accelerated. attesa is not reset, so a reverse run
		// that is already past its delay starts at once.
		velocita = copiaVelocita;

		if (posizione) {
			Vector3 copiaPos = posFinale;
			posFinale = posIniziale;
			posIniziale = copiaPos;
		}
		if (scala) {
			Vector3 copiaScala = scalaFinale;
			scalaFinale = scalaIniziale;
			scalaIniziale = copiaScala;
		}
		if (colore || coloreImage || coloreText) {
			Color copiaColore = coloreFinale;
			coloreFinale = coloreIniziale;
			coloreIniziale = copiaColore;
		}
		if (rotazione) {
			Vector3 copiaRot = rotazioneFinale;
			rotazioneFinale = rotazioneIniziale;
			rotazioneIniziale = copiaRot;
		}
	}
}
