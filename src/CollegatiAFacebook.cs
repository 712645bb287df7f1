/*
 * Starts a Facebook login with email, profile, friends and publishing permissions whenever
 * RaycastFunction reports this object as hit, and logs whether it succeeded.
 */
using UnityEngine;

public class CollegatiAFacebook : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(RaycastFunction.Instance.RitornaHit() == gameObject)
		{

			FB.Login ("email,public_profile,user_friends,publish_actions", AuthCallback);
			
		}

	}

	void AuthCallback (FBResult result) {

		if (FB.IsLoggedIn) {
			
			Debug.Log ("Loggato");

		} else {
			
			Debug.Log ("Log fallito");
			
		}

	}

}
