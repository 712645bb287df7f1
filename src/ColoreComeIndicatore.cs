/*
 * Every frame, copies the RGB of indicatore's material color onto this sprite and forces alpha to
 * 1, so the sprite stays opaque whatever the source alpha is.
 */
using UnityEngine;

public class ColoreComeIndicatore : MonoBehaviour {

	public GameObject indicatore;
	SpriteRenderer questo;

	// Use this for initialization
	void Start () {

		questo = GetComponent<SpriteRenderer>();

	}
	
	// Update is called once per frame
	void Update () {

		questo.color = new Color(indicatore.GetComponent<Renderer>().material.color.r, indicatore.GetComponent<Renderer>().material.color.g, indicatore.GetComponent<Renderer>().material.color.b, 1);
	
	}
}
