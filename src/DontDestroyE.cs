/*
 * Keeps this object alive across scene loads by calling DontDestroyOnLoad on every frame while it
 * is active.
 */
using UnityEngine;

public class DontDestroyE : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		DontDestroyOnLoad (gameObject);
		
	}

}
