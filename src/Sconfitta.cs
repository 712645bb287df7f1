/*
 * Runs the end-of-game sequence once GrigliaDiGioco reports a loss. It saves the run's stats to
 * PlayerPrefs, notifies online opponents and Facebook, then fades the board, music and camera
 * colour before loading the next scene. Update works as a chain of timers. While
 * attesaAnnullamentoBonus is still non-negative, the loss data is written every frame and parti is
 * set; parti then drives the fade, and the best-score saves happen once attesaIniziale runs out.
 * When attesaAnnullamentoBonus drops to zero, the attesaLerp countdown starts the exit animation,
 * and once attesaLerp is negative an analytics event is sent and attesaCambioLivello decides when
 * the scene changes.
 */
using UnityEngine;
using Facebook.MiniJSON;
using Prime31;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using System.Collections.Generic;
using System.Text;
using System;
using UnityEngine.UI;
using Facebook;
using UnityEngine.Analytics;



[RequireComponent (typeof(GrigliaDiGioco))]

public class Sconfitta : MonoBehaviour {

	/// <summary>
	/// Seconds after the loss before best scores are stored and the board starts fading.
	/// </summary>
	public float attesaIniziale = 0.3f;
	public float attesaLerp;
	public float attesaCambioLivello;
	public float velocita;
	public GameObject script;
	public GameObject griglia2;
	public string livello;
	public bool sfide;
	public bool tempo;
	public bool arcade;

	/// <summary>
	/// Set when the loss is detected and never cleared here; it gates the fade, audio and
	/// score-saving steps below.
	/// </summary>
	public bool parti;

	GameObject griglia;

	GameObject script2;

	List<byte> _updateMessage;

	public GameObject audioDiScena;

	GameObject audioSconfitta;
	public AudioClip audioSconfittaClip;
	public bool tutTemp;
	/// <summary>
	/// Counts how many times the defeat clip was started in tutTemp mode, limiting it to one play.
	/// </summary>
	int a;

	bool punteggioMandataAnalisi;

	bool diminuisciBersagli;

	public bool accettaBonusResurrez;
	public float attesaAnnullamentoBonus = 0.3f;

	/// <summary>
	/// Limits the Facebook score request to a single call per component.
	/// </summary>
	bool mandato;

	void Start () {

		_updateMessage = new List<byte>(20);

		audioSconfitta = GameObject.Find("AudioSconfitta");
		script2 = GameObject.Find("Script");
		griglia = this.gameObject;
	}
	void Update(){

		// This block repeats every frame from the loss until attesaAnnullamentoBonus, decremented
		// further down, goes negative. Every write here is therefore redone each frame with the
		// current grid values.
		if (GetComponent<GrigliaDiGioco>().haiPerso && attesaAnnullamentoBonus >= 0) {

			PlayerPrefs.SetFloat("SUGGTempo", GetComponent<GrigliaDiGioco>().tempo);
			PlayerPrefs.SetInt("SUGGPunti", (int) GetComponent<GrigliaDiGioco>().punti);
			PlayerPrefs.SetInt("SUGGMosse", GetComponent<GrigliaDiGioco>().mosse);
			PlayerPrefs.SetInt("SUGGBonusAttivati", GetComponent<GrigliaDiGioco>().bonusAttivati);
			PlayerPrefs.SetInt("SUGGRigColCancellate", GetComponent<GrigliaDiGioco>().colRigCancellate);

			if(GetComponent<GrigliaDiGioco>().punti > 1000000){
				PlayerPrefs.SetString ("StringaClassificaLeggenda", GetComponent<GrigliaDiGioco>().punti.ToString());
			}

			PlayerPrefs.SetString ("UltimaPartitaEveryplay", GetComponent<GrigliaDiGioco>().punti.ToString());

			// Builds a 7-byte message: a leading 1, the message type, a 4-byte float from
			// BitConverter in platform byte order, and a 1-byte bool. It is sent unreliably (first
			// argument false) to all room participants.
			if(GetComponent<GrigliaDiGioco>().partitaOnline){



			_updateMessage.Clear ();
			
			_updateMessage.Add((byte)1);
				
			_updateMessage.Add((byte)MessageType.FINE_PARTITA);
				float puntiForFile = 789;
			bool online = false;
				

				_updateMessage.AddRange(BitConverter.GetBytes(puntiForFile));

				_updateMessage.AddRange(BitConverter.GetBytes(online));
		byte[] messageToSendToAll = _updateMessage.ToArray();
			PlayGamesPlatform.Instance.RealTime.SendMessageToAll(false, messageToSendToAll);

				// N0 formats with group separators and no decimals for the current culture, e.g.
				// 12345 becomes "12,345" in English cultures.
				PlayerPrefs.SetString("PartitaOnlineMio"+PlayerPrefs.GetInt("NumeroPartitaOnline"), GetComponent<GrigliaDiGioco>().punti.ToString("N0"));
			}

			parti = true;

			griglia2.SetActive(true);


			if(FB.IsLoggedIn && !mandato){
				// Fetches the app's score list. For the entry whose user id matches the logged-in
				// user, a new score is posted only when the stored one is lower than the current
				// punti.
				FB.API("/app/scores?fields=score,user.limit(30)",HttpMethod.GET,result=>{
					var obj = Util.DeserializeScores(result.Text);
					foreach(var o in obj){
						var entry = (Dictionary<string,object>) o;
						var user =  (Dictionary<string,object>) entry["user"];
						if(user["id"].ToString()== FB.UserId){
							if(Convert.ToInt32(entry["score"])<(int)griglia.GetComponent<GrigliaDiGioco>().punti){
								var facebook = new FacebookLogIn(); // Da non eliminare
								facebook.SetScore((int)griglia.GetComponent<GrigliaDiGioco>().punti);
							}
						}
					}
				});
				// Set right after issuing the request, not inside the callback, so the request
				// goes out once even if no answer arrives.
				mandato = true;
		}
		}
			if(parti){
				// Retags the targets only on the first frame of the sequence.
				if(!diminuisciBersagli){
			diminuisciBersagli = true;
			GameObject[] niuBers = GameObject.FindGameObjectsWithTag("Bersaglio");
				int set;
			   for (   set= 0;   set<niuBers.Length;   set++)
			   {
				niuBers[   set].tag = "DiminuisciBersaglio";
			   }

				}

		attesaIniziale -= Time.deltaTime;
		if(audioDiScena!=null){
		// Drops music volume by 0.7 per second, so a full-volume track is silent after about 1.4
		// seconds.
		audioDiScena.GetComponent<AudioSource>().volume -= Time.deltaTime*0.7f;
		}

		if(audioSconfitta!=null){
		if(!audioSconfitta.GetComponent<AudioSource>().isPlaying){
		// With tutTemp the defeat clip plays once; otherwise it is restarted whenever it stops,
		// for as long as this block runs.
		if(tutTemp){
				if(a<1){
					a++;
				audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
				audioSconfitta.GetComponent<AudioSource>().Play();
		}
		}else{
			audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
				audioSconfitta.GetComponent<AudioSource>().Play();
				}
		}
		}



		}
	


	    if(parti && attesaIniziale <= 0){

			if(!sfide){
			// The 2000000000 limit keeps the (int) casts below int.MaxValue (2147483647), so a
			// huge score is never saved as a wrapped number.
			if(griglia.GetComponent<GrigliaDiGioco>().punti>PlayerPrefs.GetInt("BestTotale") && GetComponent<GrigliaDiGioco>().punti <2000000000){
				PlayerPrefs.SetInt("BestTotale", (int)griglia.GetComponent<GrigliaDiGioco>().punti);
		}

				if(arcade){
		
		// Infinite-mode runs also zero the saved-game values so a finished run is not resumed.
		if(GetComponent<GrigliaDiGioco>().punti>PlayerPrefs.GetInt("BestScore") && 
		    !GetComponent<GrigliaDiGioco>().aTempo && 
		    GetComponent<GrigliaDiGioco>().punti <2000000000){
		PlayerPrefs.SetInt("BestScore", (int)GetComponent<GrigliaDiGioco>().punti);
		}

		PlayerPrefs.SetInt("SalvataggioPunti", 0);
		PlayerPrefs.SetInt("SalvataggioMoltiplicatore", 0);
		PlayerPrefs.SetFloat("SalvataggioTempo", 0);
		PlayerPrefs.SetInt("SalvataggioMosse", 0);
		
				if(GetComponent<GrigliaDiGioco>().punti < 2000000000){
				PlayerPrefs.SetInt("UltimaPartita", (int)GetComponent<GrigliaDiGioco>().punti);
				}
				}
			}

            if (tempo)
            {
		if (griglia.GetComponent<GrigliaDiGioco>().punti > PlayerPrefs.GetInt("BestScoreATempo") && 
		    griglia.GetComponent<GrigliaDiGioco>().aTempo &&
		    GetComponent<GrigliaDiGioco>().punti <2000000000){
			PlayerPrefs.SetInt("BestScoreATempo", (int)griglia.GetComponent<GrigliaDiGioco>().punti);
			}
			if(!griglia.GetComponent<GrigliaDiGioco>().aTempo && GetComponent<GrigliaDiGioco>().punti <2000000000){
				PlayerPrefs.SetInt("UltimaPartita", (int)griglia.GetComponent<GrigliaDiGioco>().punti);
			}else if(GetComponent<GrigliaDiGioco>().punti <2000000000){
				PlayerPrefs.SetInt("UltimaPartitaATempo", (int)griglia.GetComponent<GrigliaDiGioco>().punti);
				}

			// Points per second, e.g. 3000 points over 60 seconds gives 50, stored only if it
			// beats the previous best.
			if (griglia.GetComponent<GrigliaDiGioco>().aTempo && griglia.GetComponent<GrigliaDiGioco>().punti / griglia.GetComponent<GrigliaDiGioco>().tempo > PlayerPrefs.GetFloat("BestPuntiSecondoATempo"))
			{
				PlayerPrefs.SetFloat("BestPuntiSecondoATempo", griglia.GetComponent<GrigliaDiGioco>().punti / griglia.GetComponent<GrigliaDiGioco>().tempo);
			}
            }

		// Stops the grid from handling further play while the fade runs.
		GetComponent<GrigliaDiGioco>().enabled = false;

		foreach(Transform child in transform){
		child.tag = "Default";
		// Color.Lerp clamps its factor to 1, so once deltaTime*velocita reaches 1 the tiles become
		// fully transparent at once.
		child.GetComponent<SpriteRenderer>().color = Color.Lerp(child.GetComponent<SpriteRenderer>().color, new Color( child.GetComponent<SpriteRenderer>().color.r,child.GetComponent<SpriteRenderer>().color.g,child.GetComponent<SpriteRenderer>().color.b,0), Time.deltaTime*velocita);}

			
		Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, GetComponent<GrigliaDiGioco>().inizCamera, Time.deltaTime*3);

		// velocita is multiplied by (1 + deltaTime) each frame, about 1.017 per frame at 60 fps,
		// so the fade keeps speeding up.
		velocita += Time.deltaTime*velocita;

			attesaAnnullamentoBonus -= Time.deltaTime;

		


		}

		// Runs only while attesaLerp is non-negative. Setting it to -0.1 below ends this block for
		// good and opens the final one.
		if(attesaAnnullamentoBonus <= 0 && attesaLerp >= 0){

			attesaLerp -= Time.deltaTime;

			Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, GetComponent<GrigliaDiGioco>().inizCamera, Time.deltaTime*3);

		if(attesaLerp <= 0){
		attesaLerp = -0.1f;
			// Enables the shared lerp manager and reverses each LerpIniziale, raising its
			// aumentoVelocita by 30%, to animate the board out.
			script.GetComponent<GestisciLerp>().enabled = true;
		   	var niu = script.GetComponent<GestisciLerp>().tutto;
			   	int i;
		   for (   i= 0;   i<niu.Length;   i++)
		   {
		   	if(niu[   i].GetComponent<LerpIniziale>()!=null){
			   	niu[   i].GetComponent<LerpIniziale>().Scambia();
			   		niu[   i].GetComponent<LerpIniziale>().aumentoVelocita *=1.3f;
			   		
		   	}
		   }
		}
}


		if(attesaLerp < 0){
			if(!punteggioMandataAnalisi){

				// Later assignments win, so the label priority is challenge, then infinite, then
				// timed.
				string modlia = "Sconosciuta";
				if(tempo){
					modlia="Tempo";
				}
				if(arcade){
					modlia="Infinito";
				}
				if(sfide){
					modlia="Sfida "+PlayerPrefs.GetInt("SfidaAttivata");
				}



				string eventName = "Punteggio";

				Dictionary<string, object> eventValues = new Dictionary<string, object>();

				eventValues.Add("Punti" ,griglia.GetComponent<GrigliaDiGioco>().punti    );
				eventValues.Add("Modalità" ,modlia);
				// Sent once per defeat because punteggioMandataAnalisi is set right after.
				Analytics.CustomEvent(eventName, eventValues);



				punteggioMandataAnalisi = true;
			}


            attesaCambioLivello -= Time.deltaTime; 

        Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, GetComponent<GrigliaDiGioco>().inizCamera, Time.deltaTime*3);
				
        if (attesaCambioLivello <= 0){
				if(sfide){
						// When the active challenge's stored value is 2, the scene is chosen by
						// range. Any value up to 15 loads Sfide1, and higher values go in groups
						// of ten; e.g. sfidaAttiva 27 falls in 26..35 and loads Sfide3. Values
						// above 65 load nothing, and any other stored value loads livello.
						if(PlayerPrefs.GetInt("Sfida" + script2.GetComponent<AttivaSfida>().sfidaAttiva) == 2){
							if(script2.GetComponent<AttivaSfida>().sfidaAttiva <= 15){
						Application.LoadLevel("Sfide1");
						}
						else if(script2.GetComponent<AttivaSfida>().sfidaAttiva<=25 && script2.GetComponent<AttivaSfida>().sfidaAttiva > 15){
						Application.LoadLevel("Sfide2");
						}
						if(script2.GetComponent<AttivaSfida>().sfidaAttiva<=35 && script2.GetComponent<AttivaSfida>().sfidaAttiva > 25){
						Application.LoadLevel("Sfide3");
						}
						if(script2.GetComponent<AttivaSfida>().sfidaAttiva<=45 && script2.GetComponent<AttivaSfida>().sfidaAttiva > 35){
						Application.LoadLevel("Sfide4");
						}
						if(script2.GetComponent<AttivaSfida>().sfidaAttiva<=55 && script2.GetComponent<AttivaSfida>().sfidaAttiva > 45){
						Application.LoadLevel("Sfide5");
						}
						if(script2.GetComponent<AttivaSfida>().sfidaAttiva<=65 && script2.GetComponent<AttivaSfida>().sfidaAttiva > 55){
						Application.LoadLevel("Sfide6");
						}
						}else{
						Application.LoadLevel(livello);
						}

				}else{
					// The resurrection scene is offered only when all of these hold: livello is
					// "Sconfitta", resurrection was not used this run, accettaBonusResurrez is
					// set, and at least one of the three bonus counters is positive.
					if(livello == "Sconfitta" && !GetComponent<GrigliaDiGioco>().usatoBonusResurrez && accettaBonusResurrez &&
						(PlayerPrefs.GetInt("BonusRisMeta") > 0 || PlayerPrefs.GetInt("BonusRisTutta") > 0 || PlayerPrefs.GetInt("BonusRaddoppia") > 0)){
							Application.LoadLevel("Resurrezione");
					}else{
						PlayerPrefs.SetInt("Ricominciato", 0);
						Application.LoadLevel(livello);
					}



				}
        }
		}
		}
				
}
