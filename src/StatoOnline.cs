/*
 * Testo di stato della partita online: mostra l'attesa dell'avversario finché GrigliaDiGioco non
 * segna stato2 (è arrivato il primo aggiornamento dell'avversario), poi un breve conto alla rovescia
 * che finisce con " ", il segnale con cui GrigliaDiGioco fa partire i suoi 60 secondi.
 */
using UnityEngine;

public class StatoOnline : MonoBehaviour {

	public bool stato2;
	public float contoAllaRovescia = 3;
	TextMesh questo;

	void Start () {
		questo = GetComponent<TextMesh> ();
	}

	void Update () {
		if (!stato2) {
			if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
				questo.text = "In attesa dell'avversario...";
			} else {
				questo.text = "Waiting for opponent...";
			}
			return;
		}
		contoAllaRovescia -= Time.deltaTime;
		if (contoAllaRovescia > 0) {
			questo.text = System.Math.Ceiling (contoAllaRovescia).ToString ();
		} else {
			questo.text = " ";
		}
	}
}
