/*
 * Enables this object's renderer only while the local Social user is authenticated, rechecking
 * every frame.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class AttivaSoloSeConnesso : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!Social.localUser.authenticated)
			GetComponent<Renderer> ().enabled = false;
		else 
			GetComponent<Renderer> ().enabled = true;
	}
}
