/*
 * Shows a sliding information window for each bonus: tapping a collider tagged Info fills the
 * window's child Testo with the Italian or English description picked by the Lingua preference and
 * slides the window from y = -7 toward y = 0, while tapping OkConferma sends it toward y = 7. The
 * open and close motions run every frame in Update, driven by the finestraApri and
 * finestraChiudiSu flags, and each one accelerates velocita starting from the inspector value
 * saved in copiaVel at Start.
 */
using UnityEngine;

public class InfoSuBonus : MonoBehaviour {
	public GameObject finestra;
	[Multiline] public string bonusMagnete;
	[Multiline] public string bonus4x;
	[Multiline] public string bonusDito;
	[Multiline] public string bonusBox;
	[Multiline] public string bonusTarget;
	[Multiline] public string bonusPacchetto;
	[Multiline] public string bonusRisMeta;
	[Multiline] public string bonusRisTutta;
	[Multiline] public string bonusGun;
	[Multiline] public string bonusRaddoppia;
	[Multiline] public string bonusPerCaso;
	[Multiline] public string bonusMagneteI;
	[Multiline] public string bonus4xI;
	[Multiline] public string bonusDitoI;
	[Multiline] public string bonusBoxI;
	[Multiline] public string bonusTargetI;
	[Multiline] public string bonusPacchettoI;
	[Multiline] public string bonusRisMetaI;
	[Multiline] public string bonusRisTuttaI;
	[Multiline] public string bonusGunI;
	[Multiline] public string bonusRaddoppiaI;
	[Multiline] public string bonusPerCasoI;
	public bool finestraApri;
	public bool finestraChiudiSu=true;//se nasce a true non si vede la finestra
	public bool finestraChiudi;

	public float velocita;
	/// <summary>
	/// Holds the inspector speed from Start so each open or close begins at that speed instead of
	/// the value left grown by the previous animation.
	/// </summary>
	private float copiaVel;
	void Start () {
		copiaVel = velocita;
		// Turns the literal NEWLINE marker typed in the inspector into real line breaks; Start
		// does this for these six Italian texts, and the other strings are shown exactly as
		// stored.
		bonusMagnete=bonusMagnete.Replace ("NEWLINE","\n");
		bonus4x=bonus4x.Replace ("NEWLINE","\n");
		bonusDito=bonusDito.Replace ("NEWLINE","\n");
		bonusBox=bonusBox.Replace ("NEWLINE","\n");
		bonusTarget=bonusTarget.Replace ("NEWLINE","\n");
		bonusPacchetto=bonusPacchetto.Replace ("NEWLINE","\n");
	}

	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Ray raggio = Camera.main.ScreenPointToRay (Input.mousePosition);//prendo il dito
			RaycastHit hit;
			if (Physics.Raycast (raggio, out hit)) {//se il raggio tocca qualcosa
				
				// The !finestraApri guard ignores further Info taps while the window is opening,
				// so text and position are not reset mid-animation. Opening also clears
				// finestraChiudiSu, otherwise both Lerps would pull the window toward 0 and 7 in
				// the same frame.
				if (hit.collider.tag == "Info" && !finestraApri) {//se il posto toccato ha il nome giusto
					velocita = copiaVel;
					finestraChiudiSu=false;
					finestraChiudi=false;
					finestraApri = true;
					// Snapping below the screen first makes every opening Lerp start from y = -7,
					// wherever the last close left the window.
					finestra.transform.position = new Vector3 (finestra.transform.position.x,-7,finestra.transform.position.z);
					if (hit.collider.gameObject.name == "InfoMagnete") {
						// A Lingua value that is neither ITALIAN nor ENGLISH matches no branch and
						// leaves the previous text on the window.
						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
							finestra.transform.FindChild ("Testo").gameObject.GetComponent<TextMesh> ().text = bonusMagnete;
						}
						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
							finestra.transform.FindChild ("Testo").gameObject.GetComponent<TextMesh> ().text = bonusMagneteI;
						}
					}
					if (hit.collider.gameObject.name == "Info4x") {
						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
							finestra.transform.FindChild ("Testo").gameObject.GetComponent<TextMesh> ().text = bonus4x;
						}
						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
							finestra.transform.FindChild ("Testo").gameObject.GetComponent<TextMesh> ().text = bonus4xI;
						}
					}
					if (hit.collider.gameObject.name == "InfoMano") {
						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
							finestra.transform.FindChild ("Testo").gameObject.GetComponent<TextMesh> ().text = bonusDito;
						}
						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
							finestra.transform.FindChild ("Testo").gameObject.GetComponent<TextMesh> ().text = bonusDitoI;
						}
					}
					if (hit.collider.gameObject.name == "InfoCarretto") {
						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
							finestra.transform.FindChild ("Testo").gameObject.GetComponent<TextMesh> ().text = bonusBox;
						}
						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
							finestra.transform.FindChild ("Testo").gameObject.GetComponent<TextMesh> ().text = bonusBoxI;
						}
					}
					if (hit.collider.gameObject.name == "InfoTarget") {
						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
							finestra.transform.FindChild ("Testo").gameObject.GetComponent<TextMesh> ().text = bonusTarget;
						}
						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
							finestra.transform.FindChild ("Testo").gameObject.GetComponent<TextMesh> ().text = bonusTargetI;
						}
					}
					if (hit.collider.gameObject.name == "InfoPacco") {
						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
							finestra.transform.FindChild ("Testo").gameObject.GetComponent<TextMesh> ().text = bonusPacchetto;
						}
						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
							finestra.transform.FindChild ("Testo").gameObject.GetComponent<TextMesh> ().text = bonusPacchettoI;
						}
					}
					if (hit.collider.gameObject.name == "InfoRisMeta") {
						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
							finestra.transform.FindChild ("Testo").gameObject.GetComponent<TextMesh> ().text = bonusRisMeta;
						}
						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
							finestra.transform.FindChild ("Testo").gameObject.GetComponent<TextMesh> ().text = bonusRisMetaI;
						}
					}
					if (hit.collider.gameObject.name == "InfoRisTutta") {
						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
							finestra.transform.FindChild ("Testo").gameObject.GetComponent<TextMesh> ().text = bonusRisTutta;
						}
						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
							finestra.transform.FindChild ("Testo").gameObject.GetComponent<TextMesh> ().text = bonusRisTuttaI;
						}
					}
					if (hit.collider.gameObject.name == "InfoGun") {
						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
							finestra.transform.FindChild ("Testo").gameObject.GetComponent<TextMesh> ().text = bonusGun;
						}
						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
							finestra.transform.FindChild ("Testo").gameObject.GetComponent<TextMesh> ().text = bonusGunI;
						}
					}
					if (hit.collider.gameObject.name == "InfoRaddoppia") {
						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
							finestra.transform.FindChild ("Testo").gameObject.GetComponent<TextMesh> ().text = bonusRaddoppia;
						}
						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
							finestra.transform.FindChild ("Testo").gameObject.GetComponent<TextMesh> ().text = bonusRaddoppiaI;
						}
					}
					if (hit.collider.gameObject.name == "InfoPerCaso") {
						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
							finestra.transform.FindChild ("Testo").gameObject.GetComponent<TextMesh> ().text = bonusPerCaso;
						}
						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
							finestra.transform.FindChild ("Testo").gameObject.GetComponent<TextMesh> ().text = bonusPerCasoI;
						}
					}
				}
				// Closing sets finestraApri false so the Info guard accepts a new tap; the window
				// keeps easing toward y = 7 until the next open snaps it back to -7.
				if(hit.collider.gameObject.name=="OkConferma" && !finestraChiudi){//se il posto toccato ha il nome giusto
					finestraApri = false;
					velocita = copiaVel;
					finestraChiudiSu=true;
				}
				
				
			}
		}
		if (finestraApri) {
			// Exponential ease: each frame covers Time.deltaTime * velocita of the remaining
			// distance, e.g. at 60 fps with velocita 6 that is 10% per frame, and velocita grows
			// by 3 per second so the approach speeds up. Lerp clamps the fraction to 1, so a large
			// enough velocita lands exactly on 0.
			finestra.transform.position = Vector3.Lerp (finestra.transform.position, new Vector3 (finestra.transform.position.x, 0, finestra.transform.position.z), Time.deltaTime * velocita);
			velocita += Time.deltaTime * 3;
		}
		if (finestraChiudiSu) {
			// Closing accelerates twice as fast as opening, 6 per second instead of 3.
			finestra.transform.position = Vector3.Lerp (finestra.transform.position, new Vector3 (finestra.transform.position.x, 7, finestra.transform.position.z), Time.deltaTime * velocita);
			velocita += Time.deltaTime * 6;
		}
	}
}
