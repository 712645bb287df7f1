/*
 * Opens the Unity Social leaderboard or achievements screen when a click lands on the matching
 * object, signing the player in first if needed, and plays the click sound on audioMini. Each
 * Update casts a ray from the main camera through the pointer and branches on the hit object's
 * name.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Classifiche : MonoBehaviour {

	public GameObject audioMini;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetMouseButtonDown (0)) {

			Ray mouseRay = Camera.main.ScreenPointToRay (Input.mousePosition);

			RaycastHit hit;

			if (Physics.Raycast (mouseRay, out hit)) {

				if (hit.collider.gameObject.name == "ClassificaGoogle") {

					if (Social.localUser.authenticated == true) {
						
						Social.ShowLeaderboardUI ();

					} else {
						
						// The leaderboard opens when the sign-in answers with success.
						Social.localUser.Authenticate((bool success) => {
							
							if (success)
							{
								Debug.Log("Success");
								Social.ShowLeaderboardUI ();
							}
							
							else
							{
								Debug.Log("Unsuccess");
							}
							
							return;
							
						});

					}

					audioMini.GetComponent<AudioSource>().Play ();

				}

				if (hit.collider.gameObject.name == "Obiettivi") {
					
					if (Social.localUser.authenticated == true) {
						
						Social.ShowAchievementsUI ();
						
					} else {
						
						// In this branch, achievements are not shown after sign-in, so a second
						// click is needed to open them.
						Social.localUser.Authenticate((bool success) => {
							
							if (success)
							{
								Debug.Log("Success");
							}
							
							else
							{
								Debug.Log("Unsuccess");
							}
							
							return;
							
						});
						
					}

					audioMini.GetComponent<AudioSource>().Play ();

				}

			}

		}

	}

}
