/*
 * Drives a tutorial step on GrigliaDiGioco in phases. It sets a tap prompt, and after the first
 * point it blocks touches, plays swish1 once, grows cerchio and activates cerchietti. Reaching 3
 * points moves it to the second phase, and above 5 points it sets haiPerso and scendi on frecce.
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


public class TutorialFinale : MonoBehaviour {
	public GameObject cerchio;
	public GameObject cerchietti;
	public GameObject frecce;
	public DissolvenzaTesto testo;
	public GrigliaDiGioco griglia;
	bool fase1,fase2,fase3,fase4,fase5;
	public float timer1 = 1f;
	bool suonato;
	public AudioClip swish1;
	public AudioSource audioPunti;

	void Start () {
		// Only Italian and English set a prompt; any other language leaves the text as it was.
		if(PlayerPrefs.GetInt("Lingua") == (int)LANGUAGE.ITALIAN)
		testo.tempTesto = "prova a toccare quel quadratino...";
		if(PlayerPrefs.GetInt("Lingua") == (int)LANGUAGE.ENGLISH)
		testo.tempTesto = "tap that square...";
	}

	void Update () {
		if (griglia.punti == 1 && fase1 == false) {
			fase1 = true;
			// The score jumps from 1 to 2 and touches are blocked, so this entry runs only once.
			griglia.punti = 2;
			griglia.accettaTocchi = false;
		}
		if (fase1 == true) {
			timer1 -= Time.deltaTime;
			// cerchietti appears when timer1 runs out, and touches return 1.5 s later: with the
			// default of 1, that is 1 s and 2.5 s after the first point.
			if(timer1 < 0){
				audioPunti.volume = 1;
				cerchietti.SetActive(true);
			}
			if(timer1 < -1.5f){
				griglia.accettaTocchi = true;
			}
			testo.tempTesto = string.Empty;
		  if(griglia.punti >= 3){
			   fase1 = false;
			   fase2 = true;
			   // At 3 points the first phase ends and spegni is set on the ScegliCasella of
			   // cerchietti.
			   cerchietti.GetComponent<ScegliCasella>().spegni = true;
			}
			if(suonato == false){
				suonato = true;
				GetComponent<AudioSource>().clip = swish1;
				GetComponent<AudioSource>().Play();
			}
			cerchio.transform.localScale = Vector3.Lerp(cerchio.transform.localScale,new Vector3(10f,10f,0f),Time.deltaTime*3.6f);
		}
		if (fase2 == true && griglia.punti > 5) {
			griglia.haiPerso = true;
			frecce.GetComponent<Attivato>().scendi = true;
		}
	}
}
