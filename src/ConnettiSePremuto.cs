/*
 * Starts a Unity Social sign-in when the raycast from a click hits bottone, and only logs whether
 * it succeeded.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class ConnettiSePremuto : MonoBehaviour {

	public GameObject bottone;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetMouseButtonDown (0)) {
			
			Ray mouseRay = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			RaycastHit hit;
			
			if (Physics.Raycast (mouseRay, out hit)) {
			
				// Compares object references rather than names, and authenticates again even if
				// the user is already signed in.
				if (hit.collider.gameObject == bottone) {
			
					Social.localUser.Authenticate((bool success) => {
						
						if (success)
						{
							Debug.Log("Success");
						}
						
						else
						{
							Debug.Log("Unsuccess");
						}
						
					});
				
				}
			
			}
		
		}

	}
}
