/*
 * Script of the "Online" scene: its Start asks MultiplayerController for a quick match; the room
 * callbacks take over from there.
 */
using UnityEngine;

public class AvviaPartitaOnline : MonoBehaviour {

	// Use this for initialization
	void Start () {
		MultiplayerController.Instance.AvviaPartitaVeloce();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
