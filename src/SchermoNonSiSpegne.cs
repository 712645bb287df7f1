using UnityEngine;

public class SchermoNonSiSpegne : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep; //Disattivo lo standby (così non si spegne lo schermo)
	}
	
	// Update is called once per frame
	void Update () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
}
