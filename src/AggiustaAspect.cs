/*
 * Each frame sets the main camera aspect to x divided by y.
 */
using UnityEngine;

public class AggiustaAspect : MonoBehaviour {
	
	public float x;
	public float y;

	void Start () {
	
	}
	
	void Update () {
		Camera.main.aspect = x / y;
	}
}
