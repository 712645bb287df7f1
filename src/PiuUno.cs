/*
 * Drifts a floating text along (aumentoX, aumentoY), scaled by velocita, and fades its alpha
 * toward zero each frame. Resetta restores full opacity so the same object can be shown again.
 */
using UnityEngine;

public class PiuUno : MonoBehaviour {
	public float aumentoX;
	public float aumentoY;
	public float velocita;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The new Vector3 is built without a z value, so z is set to 0 every frame.
		transform.position = new Vector3(transform.position.x+aumentoX*Time.deltaTime*velocita,transform.position.y+aumentoY*Time.deltaTime*velocita);
		// Keeps the RGB values and shrinks alpha by a deltaTime*velocita share each frame, an
		// exponential fade that approaches zero without reaching it.
		GetComponent<TextMesh>().color=Color.Lerp(GetComponent<TextMesh>().color,new Color(GetComponent<TextMesh>().color.r,GetComponent<TextMesh>().color.g,GetComponent<TextMesh>().color.b,0),Time.deltaTime*velocita);
	}

	public void Resetta()
	{
		GetComponent<TextMesh>().color=new Color(GetComponent<TextMesh>().color.r,GetComponent<TextMesh>().color.g,GetComponent<TextMesh>().color.b,1);
	}
}
