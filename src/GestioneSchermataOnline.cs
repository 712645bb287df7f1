/*
 * Every frame, shows the connected object and hides the not-connected one when the social
 * platform's local user is authenticated, and does the reverse otherwise.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class GestioneSchermataOnline : MonoBehaviour {

    public GameObject connesso;
    public GameObject nonConnesso;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (Social.localUser.authenticated) {
            connesso.SetActive(true);
            nonConnesso.SetActive(false);
        }
        else {
            connesso.SetActive(false);
            nonConnesso.SetActive(true);
        }
	}
}
