/*
 * Drives every LerpIniziale animation from one place. Awake snapshots all active GameObjects and
 * their LerpIniziale components, and Update eases each flagged property toward its stored final
 * value. TornaAlMenu enables this component after calling Scambia, so the same loop plays the
 * animations backwards.
 */
using UnityEngine;

public class GestisciLerp : MonoBehaviour {

	public GameObject[] tutto;
	LerpIniziale[] tuttoLerp;
	public bool singoloLogFace;

	public void Awake () {
		// Only objects that exist and are active at Awake are tracked, so objects created later
		// never animate here.
		tutto = FindObjectsOfType (typeof(GameObject)) as GameObject[];
		tuttoLerp = new LerpIniziale[tutto.Length];
		for (int i = 0; i < tutto.Length; i++) {
			tuttoLerp [i] = tutto [i].GetComponent <LerpIniziale> ();
		}
	}

	void Update () {
		for (int i = 0; i < tutto.Length; i++) {

			// Objects without LerpIniziale leave a null entry and are skipped, as are entries with
			// evita set.
			if (tuttoLerp [i] != null && tuttoLerp [i].evita == false) {
				if (tuttoLerp [i].attesa <= 0) {
					// Once attesa has counted down, velocita grows by aumentoVelocita per second,
					// so the easing speeds up over time.
					tuttoLerp [i].velocita += Time.deltaTime * tuttoLerp [i].aumentoVelocita;

					if (tuttoLerp [i].posizione) {
						// Each frame moves Time.deltaTime * velocita of the remaining distance.
						// With velocita 5 at 0.02 s that is 10% per frame, approaching the target
						// without landing on it exactly.
						tutto [i].transform.position = Vector3.Lerp (tutto [i].transform.position, tuttoLerp [i].posFinale, Time.deltaTime * tuttoLerp [i].velocita);
					}
					if (tuttoLerp [i].scala) {
						tutto [i].transform.localScale = Vector3.Lerp (tutto [i].transform.localScale, tuttoLerp [i].scalaFinale, Time.deltaTime * tuttoLerp [i].velocita);
					}
					if (tuttoLerp [i].colore) {
						if (tuttoLerp [i].textMesh) {
							tutto [i].GetComponent<TextMesh> ().color = Color.Lerp (tutto [i].GetComponent<TextMesh> ().color, tuttoLerp [i].coloreFinale, Time.deltaTime * tuttoLerp [i].velocita);
						}

						if (tuttoLerp [i].GetComponent<LerpIniziale> ().sprite) {
							// With singoloLogFace set, SpriteRenderers that have no sprite
							// assigned keep their colour.
							if (singoloLogFace == true) {
								if (tutto [i].GetComponent<SpriteRenderer> ().sprite != null) {
									tutto [i].GetComponent<SpriteRenderer> ().color = Color.Lerp (tutto [i].GetComponent<SpriteRenderer> ().color, tuttoLerp [i].coloreFinale, Time.deltaTime * tuttoLerp [i].velocita);
								}
							} else {
								tutto [i].GetComponent<SpriteRenderer> ().color = Color.Lerp (tutto [i].GetComponent<SpriteRenderer> ().color, tuttoLerp [i].coloreFinale, Time.deltaTime * tuttoLerp [i].velocita);
							}
						}
					}
					
					if (tuttoLerp [i].rotazione) {
						// Euler angles are lerped component by component, then rebuilt into a
						// rotation.
						Vector3 eulerRot = Vector3.Lerp (tutto [i].transform.rotation.eulerAngles, tuttoLerp [i].rotazioneFinale, Time.deltaTime * tuttoLerp [i].GetComponent<LerpIniziale> ().velocita);
						tutto [i].transform.rotation = Quaternion.Euler (eulerRot);
					}

					if (tuttoLerp [i].coloreImage) {
						tutto [i].GetComponent<UnityEngine.UI.Image> ().color = Color.Lerp (tutto [i].GetComponent<UnityEngine.UI.Image> ().color, tuttoLerp [i].coloreFinale, Time.deltaTime * tuttoLerp [i].velocita);
					}

					if (tuttoLerp [i].coloreText) {
						tutto [i].GetComponent<UnityEngine.UI.Text> ().color = Color.Lerp (tutto [i].GetComponent<UnityEngine.UI.Text> ().color, tuttoLerp [i].coloreFinale, Time.deltaTime * tuttoLerp [i].velocita);
					}
				} else {
					tuttoLerp [i].attesa -= Time.deltaTime;
				}
			}
		}
	}
}
