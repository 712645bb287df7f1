/*
 * Swaps this background's sprite every frame by the multiplier of the Griglia object: conAlpha
 * while it is above 1, senzaAlpha at 1 or below.
 */
using UnityEngine;

public class SINGOLO_Sfondo5 : MonoBehaviour {
	GrigliaDiGioco griglia;
	public Sprite conAlpha;
	public Sprite senzaAlpha;
	// Use this for initialization
	void Start () {
		griglia = GameObject.Find("Griglia").GetComponent<GrigliaDiGioco>();
	}
	
	// Update is called once per frame
	void Update () {
		if(griglia.moltiplicatore>1)
		{
			GetComponent<SpriteRenderer>().sprite=conAlpha;
		}
		else{
			GetComponent<SpriteRenderer>().sprite=senzaAlpha;
		}
	}
}
