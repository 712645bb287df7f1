/*
 * Hides this object's renderer and those of its direct children once the grid's score exceeds
 * punti. They are never re-enabled here.
 */
using UnityEngine;

public class DisattivaRendererSeTantiPunti : MonoBehaviour {

	public GrigliaDiGioco griglia;

	/// <summary>
	/// A long is needed because the default, ten billion, is beyond int range.
	/// </summary>
	public long punti = 10000000000;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (griglia.punti > punti) {

			GetComponent<Renderer> ().enabled = false;

			// Only direct children are visited, and each one must have a Renderer.
			foreach (Transform child in gameObject.transform) {

				child.GetComponent<Renderer>().enabled = false;

			}

		}

	}

}
