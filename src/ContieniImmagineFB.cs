/*
 * Holds a sprite and a text that outlive scene loads, because the object is passed to
 * DontDestroyOnLoad.
 */
using UnityEngine;

public class ContieniImmagineFB : MonoBehaviour {

	public Sprite immagineFB;

	public string testo;

	// Use this for initialization
	void Start () {

		DontDestroyOnLoad (gameObject);

	}
	
}
