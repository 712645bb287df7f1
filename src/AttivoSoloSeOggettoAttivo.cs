/*
 * Copies oggetto's activeInHierarchy onto this object in each frame that its own Update runs.
 */
using UnityEngine;

public class AttivoSoloSeOggettoAttivo : MonoBehaviour {
	public GameObject oggetto;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.SetActive (oggetto.activeInHierarchy);
	}
}
