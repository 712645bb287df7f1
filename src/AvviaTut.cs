/*
 * Empty behaviour: Start and Update have no statements, so it does nothing.
 */
using UnityEngine;

public class AvviaTut : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
