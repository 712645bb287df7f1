/*
 * L'uscita dell'icona di un bonus usato, spenta finché Inventari non la accende: l'icona toccata
 * sale e sparisce, poi torna al suo posto e si spegne. Sta sul bottone (e si accorge da sola del
 * tocco) o sul figlio "Immagine", che Inventari fa uscire con Forza. Rimettere esci a false la
 * riporta subito indietro.
 */
using UnityEngine;

public class EsciAlTocco : MonoBehaviour {

	public bool esci;
	public float velocita = 4;
	public float altezza = 1;

	bool pronto;
	Vector3 posIniziale;
	Color coloreIniziale;
	SpriteRenderer questo;

	public void Forza (GameObject toccato) {
		if (toccato == gameObject || toccato.transform == transform.parent) {
			esci = true;
		}
	}

	public void Update () {
		if (!pronto) {
			questo = GetComponent<SpriteRenderer> ();
			posIniziale = transform.position;
			coloreIniziale = questo.color;
			pronto = true;
		}
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit) && hit.collider.gameObject == gameObject) {
				esci = true;
			}
		}
		if (!esci) {
			transform.position = posIniziale;
			questo.color = coloreIniziale;
			return;
		}
		transform.position = Vector3.Lerp (transform.position, posIniziale + new Vector3 (0, altezza, 0), Time.deltaTime * velocita);
		questo.color = Color.Lerp (questo.color, new Color (coloreIniziale.r, coloreIniziale.g, coloreIniziale.b, 0), Time.deltaTime * velocita);
		//sparita del tutto: torna al suo posto per il prossimo uso
		if (questo.color.a < 0.05f) {
			transform.position = posIniziale;
			questo.color = coloreIniziale;
			esci = false;
			enabled = false;
		}
	}
}
