/*
 * Fills this object's text mesh with one value chosen by whichever public flag is set, read from
 * the grid, saved preferences, the Scorri component of "Script", or Play Games. Start caches the
 * grid component, the text mesh and the count of Sfida keys equal to 2. Update tests the flags in
 * a fixed order, and most branches return after writing, so the first true flag wins. Most values
 * are wrapped in prima and dopo.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms.Impl;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TestoUgualeA : MonoBehaviour {
	public GameObject griglia;
	private GrigliaDiGioco griglia2;
	public GameObject contenitoreBersagli;

	public bool SINGOLO40caselle;
	public bool punti;
	public bool lerpPunti;
	public bool mosse;
	public bool moltiplicatore;
	public bool tempo;
	public bool tempoAllIndietro;
	public bool best;
	public bool ultima;
	public bool puntiUltima;
	public bool mosseUltima;
	public bool tempoUlitma;
	public bool bestTotale;
	public bool bestTempo;
	public bool bestRapportoTempo;
	public bool ultimoTempo;
	public bool SFIDEdescr;
	public bool SFIDEricom;
	public bool numeroSfideCompletate;
	public bool rigcolCanc;
	public bool indiceSfida;
	public bool partiteGiocate;
	public bool caselleAttive;
	public bool bersagliPresi;
	public bool crediti;
	public bool numeroOggettiNomePadre;
	public bool numeroOggettStart;
	public bool nomePunti;
	public bool limiteMoltiplicatore;
	public bool durataMolti;
	public bool bonusChange;
	public string prima;//settare  testo a prima :)
	public string dopo;//settare  testo a dopo :(
	/// <summary>
	/// Counts the keys Sfida1 to Sfida65 whose saved value is 2; it is filled once in Start and
	/// only when numeroSfideCompletate is set.
	/// </summary>
	int completate;
	GameObject script;
	TextMesh questo;
	float temp;
	/// <summary>
	/// Holds the truncated value of temp from before the latest lerp step, used to detect when the
	/// animation has stopped moving.
	/// </summary>
	long tempPunti;
	/// <summary>
	/// A local countdown for tempoAllIndietro that does not depend on the grid's own tempo.
	/// </summary>
	float tempo2 = 60f;
	
	void Start () {
		if(griglia != null){
			griglia2 = griglia.GetComponent<GrigliaDiGioco>();
		}
		script = GameObject.Find ("Script");
		if (numeroSfideCompletate == true) {
			for (int i = 1; i < 66; i++) {
				if (PlayerPrefs.GetInt("Sfida" + i) == 2) {
					completate ++;
				}
			}
		}
		questo = GetComponent<TextMesh>();
		if (numeroOggettStart) {
			questo.text = prima + PlayerPrefs.GetInt (gameObject.transform.parent.name) + dopo;
		}

	}
	
	void Update () {
		// The two score modes switch each other: above a multiplier of 2 the score animates, and
		// otherwise temp snaps to the real score so a later animation starts from it.
		if (punti == true || lerpPunti == true) {
			if(griglia2.moltiplicatore > 2){
				lerpPunti = true;
				punti = false;
			}else{
				temp = griglia2.punti;
				lerpPunti = false;
				punti = true;
			}
		}
		if(punti){
			questo.text =  prima + griglia2.punti.ToString("N0") + dopo;
			// Under a culture that groups thousands with commas, N0 output has its commas turned
			// into dots: 1234567 shows as 1.234.567.
			questo.text = questo.text.Replace(",",".");
			return;
		}
		if (lerpPunti) {
			tempPunti = (long)temp;
			// Each frame moves temp toward the score by a fraction of 6.5 times the frame time:
			// from 900 toward 1000 at 0.02 s per frame, it becomes 913.
			temp = Mathf.Lerp(temp,griglia2.punti,Time.deltaTime*6.5f);
			// Once a step leaves temp equal to its previous truncated value, the exact score is
			// shown in place of the approximation.
			if(temp == tempPunti){
				questo.text =  prima + griglia2.punti.ToString("N0") + dopo;
				tempPunti = (long)temp;
				questo.text = questo.text.Replace(",",".");
				return;
			}else{
				// While still animating, this branch does not return, so the flags after it are
				// also tested in the same frame.
				questo.text =  prima + temp.ToString("N0") + dopo;
				questo.text = questo.text.Replace(",",".");
			}
		}
		if (mosse == true) {
			questo.text =  prima + griglia2.mosse.ToString() + dopo;
			return;
		}
		if (moltiplicatore == true) {
			questo.text =  prima + "x" + griglia2.moltiplicatore.ToString() + dopo;
			return;
		}
		if (tempoAllIndietro == true) {
			if(griglia2.primo == true && tempo2 != 60){
				tempo2 = 60;
			}
			string temp = questo.text;
			// Time runs only when primo is false, input is accepted and collidersBase is off.
			if (griglia2.primo == false && tempo2 > 0f && griglia2.accettaInput == true && griglia2.collidersBase == false) {
				tempo2 -= Time.deltaTime;
			}
			if (tempo2 < 0) {
				tempo2 = 0;
				griglia2.haiPerso = true;
				questo.text = prima + "0" + dopo;
			}else
				questo.text =  prima + tempo2.ToString("0") + dopo;
			
			// Bordo is refreshed only on frames where the displayed text changed.
			if(questo.text != temp){
				this.GetComponent<Bordo>().Update();
			}
			return;
		}
		if (tempo == true) {
		  if(griglia2.tempo > 1){
			 questo.text = prima + griglia2.tempo.ToString("#") + dopo;
			}else questo.text = prima + "0" + dopo; 
			return;
		}
		if (best == true) {
			if(PlayerPrefs.GetString ("SalvataggioPuntiStringaInf") != string.Empty){
				
				// A saved string takes priority over the int key and is parsed as a 64-bit
				// integer, so values beyond the int range are read.
				questo.text = System.Convert.ToInt64(PlayerPrefs.GetString ("SalvataggioPuntiStringaInf")).ToString("N0");
				
			}else{
				questo.text = PlayerPrefs.GetInt ("BestScore").ToString("N0");
			}
			questo.text = questo.text.Replace(",",".");
			return;
		}
		if (ultima == true) {
			if(PlayerPrefs.GetString ("SalvataggioPuntiStringaInfUltima") != string.Empty){

				questo.text = System.Convert.ToInt64(PlayerPrefs.GetString ("SalvataggioPuntiStringaInfUltima")).ToString("N0");

			}else{
				questo.text = PlayerPrefs.GetInt ("UltimaPartita").ToString("N0");
			}
			questo.text = questo.text.Replace(",",".");
			return;
		}
		if (puntiUltima == true) {
			questo.text = PlayerPrefs.GetInt ("SalvataggioPunti").ToString("N0");
			questo.text = questo.text.Replace(",",".");

			// The saved string for the last game replaces the int value only when that value is
			// not zero.
			if(questo.text != "0"){
				if(PlayerPrefs.GetString ("SalvataggioPuntiStringaInfUltima") != string.Empty){
					
					questo.text = System.Convert.ToInt64(PlayerPrefs.GetString ("SalvataggioPuntiStringaInfUltima")).ToString("N0");
					
				}
				questo.text = questo.text.Replace(",",".");
			}
			return;
		}
		if (mosseUltima == true) {
			questo.text = PlayerPrefs.GetInt ("SalvataggioMosse").ToString();
			return;
		}
		if (tempoUlitma == true) {
			questo.text = PlayerPrefs.GetFloat ("SalvataggioTempo").ToString("F");
			return;
		}
		if (bestTempo == true) {
			questo.text = PlayerPrefs.GetInt ("BestScoreATempo").ToString("N0");
			questo.text = questo.text.Replace(",",".");
			return;
		}
		if (bestRapportoTempo == true) {
			questo.text = PlayerPrefs.GetFloat ("BestPuntiSecondoATempo").ToString("F");
			return;
		}
		if (ultimoTempo == true) {
			questo.text = PlayerPrefs.GetInt ("UltimaPartitaATempo").ToString("N0");
			questo.text = questo.text.Replace(",",".");
			return;
		}
		if (SFIDEdescr == true) {
			// Text goes to DissolvenzaTesto.tempTesto, not to the mesh, taken from the Italian or
			// English array at Scorri's current index.
			if(PlayerPrefs.GetInt("Lingua") == (int)LANGUAGE.ITALIAN){
				gameObject.GetComponent<DissolvenzaTesto>().tempTesto = script.GetComponent<Scorri>().descrizione[script.GetComponent<Scorri>().indice];
			}else gameObject.GetComponent<DissolvenzaTesto>().tempTesto = script.GetComponent<Scorri>().descrizioneEng[script.GetComponent<Scorri>().indice];
			return;
		}
		if (SFIDEricom == true) {
			if(PlayerPrefs.GetInt("Lingua") == (int)LANGUAGE.ITALIAN){
				gameObject.GetComponent<DissolvenzaTesto>().tempTesto = script.GetComponent<Scorri>().ricompensa[script.GetComponent<Scorri>().indice];
			}else gameObject.GetComponent<DissolvenzaTesto>().tempTesto = script.GetComponent<Scorri>().ricompensaEng[script.GetComponent<Scorri>().indice];
			return;
		}
		if (numeroSfideCompletate == true) {
			questo.text = prima + completate.ToString() + dopo;
			return;
		}
		if (rigcolCanc == true) {
			questo.text = prima + griglia2.colRigCancellate.ToString() + dopo;
			return;
		}
		if (indiceSfida == true) {
			if(PlayerPrefs.GetInt("Lingua") == (int)LANGUAGE.ITALIAN){
				questo.text = prima + (script.GetComponent<Scorri>().indice + 1 + script.GetComponent<Scorri>().aumentoI).ToString() + dopo;
			}else questo.text = "challenge " + (script.GetComponent<Scorri>().indice + 1 + script.GetComponent<Scorri>().aumentoI).ToString();
			return;
		}
		if (partiteGiocate == true) {
			questo.text = prima + PlayerPrefs.GetInt ("PartiteGiocate") + dopo;
			return;
		}
		if (bestTotale == true) {
			if(PlayerPrefs.GetString ("SalvataggioPuntiStringa") != string.Empty){
				questo.text = prima + PlayerPrefs.GetString ("SalvataggioPuntiStringa") + dopo;
			}else{
				questo.text = prima + PlayerPrefs.GetInt("BestTotale").ToString("N0") + dopo;
			}
			questo.text = questo.text.Replace(",",".");
			return;
		}
		if (caselleAttive == true) {

			// With SINGOLO40caselle set, a count of zero shows as 40.
			if(SINGOLO40caselle == true && griglia2.caselle == 0){
				questo.text = "40";
			}else{
				questo.text = prima + griglia2.caselle.ToString() + dopo;
			}
			return;
		}
		if (bersagliPresi == true) {
			int numero = 0;
			// Each frame, counts the direct children of contenitoreBersagli tagged "Hittato".
			foreach (Transform child in contenitoreBersagli.transform) {
				if(child.tag == "Hittato"){
					numero ++;
				}
			}
			questo.text = prima + numero.ToString() + dopo;
			return;
		}
		if (crediti == true) {
			questo.text = prima + PlayerPrefs.GetInt("Crediti") + dopo;
			return;
		}
		// This branch also runs, whatever the flag, whenever the main camera is below y = -1,
		// showing the saved int keyed by the parent's name.
		if (numeroOggettiNomePadre == true || ((Camera.main.transform.position.y < -1))) {
			questo.text = prima + PlayerPrefs.GetInt(gameObject.transform.parent.name) + dopo;
			return;
		}
		if (nomePunti == true) {
			// Shows the local player's display name from the Play Games real-time interface.
			questo.text = GooglePlayGames.PlayGamesPlatform.Instance.RealTime.GetSelf().DisplayName;
			return;
		}
		if (limiteMoltiplicatore == true) {
			questo.text = prima + PlayerPrefs.GetInt("LimiteMoltiplicatore") + dopo;
			return;
		}
		if (durataMolti == true) {
			questo.text = prima + PlayerPrefs.GetFloat("DurataMoltiplicatore") + dopo;
			return;
		}
		if (bonusChange == true) {
			questo.text = prima + griglia2.volteCambio + dopo;
			return;
		}

		
	}
}
