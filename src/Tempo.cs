/*
 * Runs a 60-second countdown shown on a text mesh and refills it while RiavviaPartita.riavvia is
 * true. Once it reaches zero or haiPerso is set, it sets haiPerso, fades the camera back to the
 * colour captured in Start, and clears accettaInput and abilitaColorSfondo.
 */
using UnityEngine;

public class Tempo : MonoBehaviour {
	public GameObject griglia;
	public GameObject testo;
	public float tempo = 60f;
	private Color coloreInizCam;

	void Start () {
		coloreInizCam = Camera.main.backgroundColor;
	}

	void Update () {
		if(tempo > 0){
			testo.GetComponent<TextMesh>().text = tempo.ToString("##,0");
		}else testo.GetComponent<TextMesh>().text = "0"; 
		
		if (griglia.GetComponent<RiavviaPartita>().riavvia == true) {
			if(tempo < 60){
				// The timer refills at 60 units per second, so an empty timer is full again in
				// about one second; the check below caps it at 60.
				tempo += Time.deltaTime * 60f;
			}
			if(tempo > 60){
				tempo = 60;
			}
		}
			
		if (griglia.GetComponent<GrigliaDiGioco>().primo == false && griglia.GetComponent<GrigliaDiGioco>().haiPerso == false) {
				if(tempo > 0){
					// Unscaled time keeps the countdown running even if the time scale is changed.
					tempo -= Time.unscaledDeltaTime;
				}
		}
		if (tempo <= 0 || griglia.GetComponent<GrigliaDiGioco>().haiPerso == true) {
			if(tempo < 0){
				tempo = 0;
			}
			griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
			Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor,coloreInizCam,Time.deltaTime*1f);
			griglia.GetComponent<GrigliaDiGioco> ().accettaInput = false;
			griglia.GetComponent<GrigliaDiGioco> ().abilitaColorSfondo = false;
		}
	}
}
