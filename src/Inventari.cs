/*
 * Drives the in-game inventory: a tap on Inventario eases the main camera down to posGiu, where
 * buttons tagged AttivaBonus spend one count from PlayerPrefs and apply their bonus to the
 * GrigliaDiGioco found at Start. Any other tap while it is down, even one hitting nothing, sends
 * the camera back to posSu. The sali and scendi flags pick the camera target each frame and switch
 * griglia.accettaInput. Used items are counted into SUGGOggetti, and casellePrese runs the
 * BonusGun countdown of taps on Preso tiles.
 */
using UnityEngine;

public class Inventari : MonoBehaviour {

	public bool scendi;
	public bool sali;
	public Vector3 posSu;//posizione che voglio
	public Vector3 posGiu;//posizione che voglio
	public float velocita;
	public float aumento;//aumento la velocita di -posX*aumento
	private float copiaVel;
	private GrigliaDiGioco griglia;
	public GameObject target;
	public AudioClip clip4x;
	public AudioClip clipMagnete;
	public AudioClip clipTarget;
	public AudioClip clipQuad;
	public AudioClip clipMano;
	public AudioClip clipGun;
	public AudioClip clipSparisci;
	public int oggettiUsati;
	private int tempOggetti;
	public int casellePrese;//1 casella presa=2 caselle mancanti
	public GameObject testoCaselleMancantiGun;//per il numero di caselle mancanti per terminare il piano
	void Start () {
		griglia = GameObject.Find("Griglia").GetComponent<GrigliaDiGioco>();
		copiaVel = velocita;
		sali = true;
	}
	void Update () {
		// Writes SUGGOggetti only when the counter has changed since the last frame, not on every
		// frame.
		if (tempOggetti != oggettiUsati) {
			tempOggetti = oggettiUsati;
			PlayerPrefs.SetInt ("SUGGOggetti", oggettiUsati);
		}
		if (Input.GetMouseButtonDown (0)) {
			Ray raggio = Camera.main.ScreenPointToRay (Input.mousePosition);//prendo il dito
			RaycastHit hit;
			if (Physics.Raycast (raggio, out hit)) {//se il raggio tocca qualcosa
				// While the inventory is open, any tap that is not on a bonus button closes it;
				// the return skips the rest of this frame, camera step included.
				if (scendi && hit.collider.gameObject.tag != "AttivaBonus") {
					velocita = copiaVel;
					sali = true;
					scendi = false;
					return;
				}
				// scegliBonus, which the BonusDito branch sets, blocks reopening the inventory
				// while it stays true.
				if(hit.collider.gameObject.name=="Inventario" && !scendi && !griglia.scegliBonus){//se il posto toccato ha il nome giusto
					scendi = true;
					sali = false;
					velocita = copiaVel;
					return;
				}
				// BonusGun phase: each tap on a Preso tile while taps remain resets its tag to
				// Default, calls griglia.Hittato and shows the new remaining count.
				if(hit.collider.gameObject.tag=="Preso" && casellePrese>0){
					hit.collider.gameObject.tag="Default";
					griglia.Hittato();
					casellePrese--;
					GetComponent<AudioSource>().clip = clipSparisci;
					GetComponent<AudioSource>().Play();
					testoCaselleMancantiGun.GetComponent<DissolvenzaTesto2>().tempTesto=casellePrese.ToString();
				}
				// Runs on every tap that hits something, not only after a Gun tap, so while
				// casellePrese is 0 it keeps clearing the counter text and setting accettaTocchi
				// true.
				if(casellePrese==0){
					testoCaselleMancantiGun.GetComponent<DissolvenzaTesto2>().tempTesto=string.Empty;
					griglia.accettaTocchi=true;
				}
				if(hit.collider.gameObject.tag=="AttivaBonus"){//se il posto toccato ha il nome giusto
					if(hit.collider.gameObject.name=="Bonus4x"){
						if(PlayerPrefs.GetInt("Bonus4x")>0){//mi assicuro di non toccare degli oggetti inesistenti
							oggettiUsati++;
							GetComponent<AudioSource>().clip = clip4x;
							GetComponent<AudioSource>().Play();
							PlayerPrefs.SetInt("Bonus4x",PlayerPrefs.GetInt("Bonus4x")-1);
							// The multiplier is multiplied, so uses compound: starting from 2, two
							// uses give 8 and then 32; the multiplier timer is also reset to
							// copiaTimer.
							GameObject.Find("Griglia").GetComponent<GrigliaDiGioco>().moltiplicatore *= 4;
							GameObject.Find("Griglia").GetComponent<GrigliaDiGioco>().scendiTimer = true;
							hit.collider.gameObject.GetComponent<EsciAlTocco> ().enabled=true;
							hit.collider.gameObject.GetComponent<EsciAlTocco> ().Update ();
							griglia.timerMoltiplicatore = griglia.copiaTimer;
						}else{
							hit.collider.gameObject.GetComponent<EsciAlTocco> ().esci = false;//reinizializzo i movimenti così se esco con le qualità non attivabili non si attivano nulla lo stesso
						}
					}
					if(hit.collider.gameObject.name=="BonusMagnete" && PlayerPrefs.GetInt("BonusMagnete")>0 && griglia.mosse>0){
						//trova tutti i quad e li fa morire, poi riempie il tocca successivo di quadcrescente
						oggettiUsati++;
						GetComponent<AudioSource>().clip = clipMagnete;
						hit.collider.gameObject.transform.FindChild("Immagine").gameObject.GetComponent<EsciAlTocco> ().enabled=true;
						hit.collider.gameObject.transform.FindChild("Immagine").gameObject.GetComponent<EsciAlTocco> ().Update ();
						hit.collider.gameObject.transform.FindChild("Immagine").gameObject.GetComponent<EsciAlTocco> ().Forza(hit.collider.gameObject);
						GameObject spritePrec=null;//oggetto di riferimento per la mossa prima
						foreach(Transform child in griglia.gameObject.transform){
							// Pass over every tile whose sprite is not spriteBase: the last Quad
							// or Bacchetta tile met in child order becomes spritePrec, and each
							// tile not already showing spriteMorte gets AttivaEffetto(tile,
							// false).
							if(child.gameObject.GetComponent<SpriteRenderer>().sprite!=griglia.spriteBase){//così mi tengo il valore di tocco precedente
								if(child.gameObject.GetComponent<SpriteRenderer>().sprite==griglia.spriteQuad || child.gameObject.GetComponent<SpriteRenderer>().sprite==griglia.spriteBacchetta){
									spritePrec=child.gameObject;
								}
								if(child.gameObject.GetComponent<SpriteRenderer>().sprite!=griglia.spriteMorte){
									griglia.AttivaEffetto(child.gameObject,false);
								}
							}
						}
						//mi attivo la luce bianca sul quad
						SpriteRenderer spWhite = GameObject.Find ("ImmagineBianca").GetComponent<SpriteRenderer>();
						spWhite.color = new Color (spWhite.color.r, spWhite.color.g, spWhite.color.b, 1);
						spWhite.gameObject.GetComponent<ScendiSempreAlpha>().velocita = spWhite.gameObject.GetComponent<ScendiSempreAlpha>().copiaVel;
						GetComponent<AudioSource>().Play();
						PlayerPrefs.SetInt("BonusMagnete",PlayerPrefs.GetInt("BonusMagnete") -1);
						sali = true;
						scendi = false;
						velocita = copiaVel;
						griglia.Hittato();
						// Tags are rebuilt only if a Quad or Bacchetta tile was found: with
						// sovrapponi on, Preso tiles become Possibile2, every tile other than
						// BloccoGriglia and Preso becomes Possibile, and collidersBase is turned
						// back on.
						if(spritePrec!=null){
							foreach(Transform child in griglia.transform){
								if(child.tag=="Preso" && griglia.sovrapponi){
									child.tag="Possibile2";
								}
								else if(child.tag!="BloccoGriglia" && child.tag!="Preso"){//spero che nessuno si sia inserito in cima alla lista per sbaglio
									child.tag="Possibile";
								}
							}
							griglia.collidersBase = true;//riattivo i colliders così posso farlo funzionare se prima avevo attivato il box o simili
						}
					}
					if(hit.collider.gameObject.name=="BonusTarget" && PlayerPrefs.GetInt("BonusTarget")>0){
						// Target is spent only if at least one tile is tagged Default or Default2;
						// otherwise the tap does nothing and the count is kept.
						bool compare=false;
						foreach(Transform child in griglia.transform){
							if(child.tag=="Default" || child.tag=="Default2"){
								compare=true;//basta che ci sia un posto che possa fare capire se attivare oppure no
								break;
							}
						}
						if(compare){
							oggettiUsati++;
						hit.collider.gameObject.transform.FindChild("Immagine").gameObject.GetComponent<EsciAlTocco> ().enabled=true;
						hit.collider.gameObject.transform.FindChild("Immagine").gameObject.GetComponent<EsciAlTocco> ().Update ();
						hit.collider.gameObject.transform.FindChild("Immagine").gameObject.GetComponent<EsciAlTocco> ().Forza(hit.collider.gameObject);
							GetComponent<AudioSource>().clip = clipTarget;
							target.SetActive (true);
							target.GetComponent<Target> ().muoviPerForza = true;
							PlayerPrefs.SetInt ("BonusTarget", PlayerPrefs.GetInt ("BonusTarget") - 1);
							GetComponent<AudioSource>().Play();
						}
					}
					if(hit.collider.gameObject.name=="BonusBox" && PlayerPrefs.GetInt("BonusBox")>0){
						oggettiUsati++;
						hit.collider.gameObject.transform.FindChild("Immagine").gameObject.GetComponent<EsciAlTocco> ().enabled=true;
						hit.collider.gameObject.transform.FindChild("Immagine").gameObject.GetComponent<EsciAlTocco> ().Update ();
						hit.collider.gameObject.transform.FindChild("Immagine").gameObject.GetComponent<EsciAlTocco> ().Forza(hit.collider.gameObject);
						GetComponent<AudioSource>().clip = clipQuad;
						// Box only switches on griglia.sovrapponi and, like 4x and Target, leaves
						// the inventory open, unlike Magnet, Dito, Gun and PerCaso, which set
						// sali.
						griglia.sovrapponi = true;
						PlayerPrefs.SetInt("BonusBox",PlayerPrefs.GetInt("BonusBox") -1);
						GetComponent<AudioSource>().Play();
					}
					if(hit.collider.gameObject.name=="BonusDito"){
						bool visibile=false;
						// Dito needs at least one tile whose sprite is not spriteBase; it then
						// closes the inventory, blocks grid touches and sets scegliBonus.
						foreach(Transform child in griglia.transform){
							if(child.gameObject.GetComponent<SpriteRenderer>().sprite!=griglia.spriteBase){
								visibile=true;
								break;
							}
						}
						if(PlayerPrefs.GetInt("BonusDito")>0 && visibile){
							oggettiUsati++;
							GetComponent<AudioSource>().clip = clipMano;
                            hit.collider.gameObject.transform.FindChild("Immagine").gameObject.GetComponent<EsciAlTocco> ().enabled=true;
							hit.collider.gameObject.transform.FindChild("Immagine").gameObject.GetComponent<EsciAlTocco> ().Update ();
							hit.collider.gameObject.transform.FindChild("Immagine").gameObject.GetComponent<EsciAlTocco> ().Forza(hit.collider.gameObject);
							sali = true;
							scendi = false;
							velocita = copiaVel;
							griglia.accettaTocchi=false;
							griglia.scegliBonus=true;
							PlayerPrefs.SetInt("BonusDito",PlayerPrefs.GetInt("BonusDito") -1);
							GetComponent<AudioSource>().Play();
						}
					}
					// Gun needs more than 9 caselle; it blocks grid touches, calls Colora and
					// grants 10 removal taps handled by the Preso branch above, enabling every
					// tile's BoxCollider at size scalaInizCollider so any tile can be hit.
					if(hit.collider.gameObject.name=="BonusGun" && PlayerPrefs.GetInt("BonusGun")>0 && griglia.caselle>9){
						oggettiUsati++;
						GetComponent<AudioSource>().clip = clipGun;
						hit.collider.gameObject.transform.FindChild("Immagine").gameObject.GetComponent<EsciAlTocco> ().enabled=true;
						hit.collider.gameObject.transform.FindChild("Immagine").gameObject.GetComponent<EsciAlTocco> ().Update ();
						hit.collider.gameObject.transform.FindChild("Immagine").gameObject.GetComponent<EsciAlTocco> ().Forza(hit.collider.gameObject);
						sali = true;
						scendi = false;
						velocita = copiaVel;
						griglia.accettaTocchi=false;
						griglia.Colora();
						PlayerPrefs.SetInt("BonusGun",PlayerPrefs.GetInt("BonusGun") -1);
						GetComponent<AudioSource>().Play();
						casellePrese=10;//una per 2 pennellate possibili
						testoCaselleMancantiGun.GetComponent<DissolvenzaTesto2>().tempTesto=casellePrese.ToString();
						foreach(Transform child in griglia.transform){
							child.GetComponent<BoxCollider>().enabled=true;
							child.GetComponent<BoxCollider>().size=griglia.scalaInizCollider;
						}
					}
					if(hit.collider.gameObject.name=="BonusPerCaso" && PlayerPrefs.GetInt("BonusPerCaso")>0 ){
						oggettiUsati++;
						GetComponent<AudioSource>().clip = clipMagnete;
						hit.collider.gameObject.transform.FindChild("Immagine").gameObject.GetComponent<EsciAlTocco> ().enabled=true;
						hit.collider.gameObject.transform.FindChild("Immagine").gameObject.GetComponent<EsciAlTocco> ().Update ();
						hit.collider.gameObject.transform.FindChild("Immagine").gameObject.GetComponent<EsciAlTocco> ().Forza(hit.collider.gameObject);
						sali = true;
						scendi = false;
						velocita = copiaVel;
						PlayerPrefs.SetInt("BonusPerCaso",PlayerPrefs.GetInt("BonusPerCaso") -1);
						GetComponent<AudioSource>().Play();
						// The int overload of Random.Range excludes 15, so casuale runs from 0 to
						// 14, each with chance 1/15: 0–1 give 4 (2/15), 2–10 give the powers of
						// two from 8 to 2048, 11–13 give the LimiteMoltiplicatore preference
						// (3/15) and 14 gives 16384. Unlike 4x, this replaces the multiplier
						// rather than multiplying it.
						int casuale=Random.Range (0,15);
						if(casuale==1 ||casuale==0 ){
							griglia.moltiplicatore = 4;
						}
						if(casuale==2){
							griglia.moltiplicatore = 8;
						}
						if(casuale==3){
							griglia.moltiplicatore = 16;
						}
						if(casuale==4){
							griglia.moltiplicatore = 32;
						}
						if(casuale==5){
							griglia.moltiplicatore = 64;
						}
						if(casuale==6){
							griglia.moltiplicatore = 128;
						}
						if(casuale==7){
							griglia.moltiplicatore = 256;
						}
						if(casuale==8){
							griglia.moltiplicatore = 512;
						}
						if(casuale==9){
							griglia.moltiplicatore = 1024;
						}
						if(casuale==10){
							griglia.moltiplicatore = 2048;
						}
						if(casuale==11 ||casuale==12 ||casuale==13){
							griglia.moltiplicatore = PlayerPrefs.GetInt("LimiteMoltiplicatore");
						}
						if(casuale==14 ){
							griglia.moltiplicatore = 16384;
						}
					}
				}
			}else{
				// A tap that hits no collider also closes an open inventory.
				if(scendi){
					velocita=copiaVel;
					sali=true;
					scendi=false;
					return;
				}
			}
		}
		if (sali) {
			// Same exponential ease as the info window: each frame moves Time.deltaTime * velocita
			// of the remaining distance while velocita grows by aumento per second. The flag stays
			// set after arrival, so accettaInput is written again every frame.
			Camera.main.transform.position=Vector3.Lerp(Camera.main.transform.position, posSu, Time.deltaTime*velocita);
			velocita+=Time.deltaTime*aumento;
			griglia.accettaInput=true;
		}
		if(scendi){
			Camera.main.transform.position=Vector3.Lerp(Camera.main.transform.position, posGiu, Time.deltaTime*velocita);
			velocita+=Time.deltaTime*aumento;
			griglia.accettaInput=false;
		}
	}
}
