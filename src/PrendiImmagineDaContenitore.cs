/*
 * Copies the sprite held by the ContieniImmagineFB on the object named Contenitore onto this
 * SpriteRenderer every frame, so later changes appear here too.
 */
using UnityEngine;

public class PrendiImmagineDaContenitore : MonoBehaviour {
	SpriteRenderer questo;
	ContieniImmagineFB contenitore;
	// Use this for initialization
	void Start () {
		contenitore=GameObject.Find("Contenitore").GetComponent<ContieniImmagineFB>();
		questo =GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		questo.sprite = contenitore.immagineFB;
	}
}
