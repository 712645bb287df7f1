/*
 * While the primary mouse button or touch is held over this object's collider, opens the platform
 * leaderboard UI through Unity's Social API.
 */
using UnityEngine;

public class MostraClassificaInf : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// GetMouseButton is true on every held frame, so the call repeats for as long as the press
		// stays on this object.
		if(Input.GetMouseButton(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit) && hit.collider.gameObject == this.gameObject)
			{
				Social.ShowLeaderboardUI();
			}
		}
		
	}
}
