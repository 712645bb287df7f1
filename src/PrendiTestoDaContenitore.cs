/*
 * Mirrors the text held by the ContieniImmagineFB on the object named Contenitore into this
 * TextMesh every frame, picking up later changes.
 */
using UnityEngine;

public class PrendiTestoDaContenitore : MonoBehaviour {
	TextMesh questo;
	ContieniImmagineFB contenitore;
	// Use this for initialization
	void Start () {
		contenitore=GameObject.Find("Contenitore").GetComponent<ContieniImmagineFB>();
		questo =GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
		questo.text = contenitore.testo;
		
	}
}
