/*
 * Orbits this object around centro on axis asse at velocita degrees per second, every frame
 * without end.
 */
using UnityEngine;

public class RuotaIntorno : MonoBehaviour {
	public float velocita;
	public Vector3 asse;
	public Vector3 centro;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		transform.RotateAround( centro, asse, velocita*Time.deltaTime);
	}
}
