/*
 * When RaycastFunction reports this object as hit, posts a game invitation to the Facebook feed in
 * Italian or English according to the "Lingua" pref. When the feed call returns, it grants 20
 * credits and hides the button.
 */
using UnityEngine;

public class CondividiFB : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(RaycastFunction.Instance.RitornaHit() == gameObject)
		{

			// Only Lingua values 1 and 2 post anything; any other value sends nothing, so no
			// reward follows.
			if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
			
				// The link carries the user id as challenge_brag when logged in, and "guest"
				// otherwise.
				FB.Feed (
					string.Empty,
					"http://apps.facebook.com/" + FB.AppId + "/?challenge_brag=" + (FB.IsLoggedIn ? FB.UserId : "guest"),
					"Gioca anche tu a 9x9!",
					"Qualcuno riuscirà a battermi?",
					string.Empty,
					"http://imageshack.com/a/img661/5083/nTIwtq.png",
					string.Empty,
					string.Empty,
					string.Empty,
					string.Empty,
					null,
					CallBack
				);
			
			}

			if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
				
				FB.Feed (
					string.Empty,
					"http://apps.facebook.com/" + FB.AppId + "/?challenge_brag=" + (FB.IsLoggedIn ? FB.UserId : "guest"),
					"Play with 9x9!",
					"Will someone be able to beat me?",
					string.Empty,
					"http://imageshack.com/a/img661/5083/nTIwtq.png",
					string.Empty,
					string.Empty,
					string.Empty,
					string.Empty,
					null,
					CallBack
				);
				
			}

		}

	}

	/// <summary>
	/// Credits are added for any result the dialog returns, since result is not read; deactivating
	/// the object stops this button from sharing again.
	/// </summary>
	void CallBack (FBResult result) {
		
		PlayerPrefs.SetInt ("Crediti", PlayerPrefs.GetInt ("Crediti") + 20);

		gameObject.SetActive (false);

	}

}
