using UnityEngine;

public class Singolo_ColoreFinaleComeBackcamera : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        GetComponent<LerpIniziale>().coloreFinale = new Color(Camera.main.backgroundColor.r, Camera.main.backgroundColor.g, Camera.main.backgroundColor.b, 1);
	
	}
}
