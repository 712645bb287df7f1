/*
 * On the first click that hits either chosen object, plays this object's sound, picks the scene
 * name to load, calls Scambia on every LerpIniziale found at startup, then counts tempo down each
 * frame and loads that scene once it drops below zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class FaiPartitePartita : MonoBehaviour
{
	public GameObject infinito;
	public GameObject atempo;
	public float tempo;
	GameObject[] tutto;
	string livello=string.Empty;
	void Awake ()
	{
		// Snapshot of the active scene objects, taken once; objects created later are not
		// included.
		tutto = FindObjectsOfType<GameObject> ();
	}
	void Update ()
	{
		// The empty-livello check lets only the first valid choice count.
		if (Input.GetMouseButtonDown(0) && livello==string.Empty) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit)) {
				if (hit.collider.gameObject == infinito) {
					GetComponent<AudioSource> ().Play();
					livello = "Infinito";
					for (int i = 0; i < tutto.Length; i++) {
						if (tutto [i].GetComponent<LerpIniziale> () != null) {
							tutto [i].GetComponent<LerpIniziale> ().Scambia ();
						}
					}
				}
				if (hit.collider.gameObject == atempo) {
					GetComponent<AudioSource> ().Play();
					livello = "A Tempo";
					for (int i = 0; i < tutto.Length; i++) {
						if (tutto [i].GetComponent<LerpIniziale> () != null) {
							tutto [i].GetComponent<LerpIniziale> ().Scambia ();
						}
					}
				}
			}
		}

		if (livello != string.Empty) {
			tempo -= Time.deltaTime;
			if (tempo < 0) {
				Application.LoadLevel (livello);
			}
		}
	}
}
