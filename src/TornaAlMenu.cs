/*
 * Handles leaving the scene. A click that raycasts onto this object, or the Escape key, fires
 * once, guarded by preso. On that frame it speeds up and retags targets, plays the back sound,
 * stores scores from griglia and swaps every LerpIniziale while enabling GestisciLerp, so intro
 * animations reverse. On later frames the music fades and timerAttesa counts down; at zero it sets
 * AppenaAvviato and loads nomeLivello.
 */
using UnityEngine;

public class TornaAlMenu : MonoBehaviour {

	Ray ray;
	[HideInInspector]
	public bool preso;
	public float timerAttesa;
	GameObject[] tutto;
	GameObject script;
	public GameObject griglia;
	public GameObject audioDiScena;
	public AudioClip audioIndietro;
	public bool lerpCam;
	public bool esciDallaStanza;

	public string nomeLivello = "MenuIniziale";

	void Start () {
		// Both exit paths expect an object named Script with GestisciLerp, and with Scorri in the
		// Sfide level.
		script = GameObject.Find ("Script");
	}

	void Update () {
		// Needs a 3D Collider on this object, and the raycast reports only the nearest hit, so a
		// closer collider blocks the click.
		if (Input.GetMouseButtonDown (0) && preso == false) {
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit)) {
				if (hit.collider.gameObject == gameObject) {
					GameObject[] daColpire = GameObject.FindGameObjectsWithTag ("Bersaglio");
					GameObject[] daColpire2 = GameObject.FindGameObjectsWithTag ("Hittato");

					for (int i = 0; i < daColpire.Length; i++) {
						// Every object tagged Bersaglio or Hittato must carry a Target, or this
						// access throws.
						daColpire [i].GetComponent<Target> ().velDimCol *= 3;
						daColpire [i].tag = "DiminuisciBersaglio";
					}

					for (int i = 0; i < daColpire2.Length; i++) {
						daColpire2 [i].GetComponent<Target> ().velDimCol *= 3;
						daColpire2 [i].tag = "DiminuisciBersaglio";
					}

					if (lerpCam) {
						Camera.main.GetComponent<LerpInizialeColoreCamera> ().Scambia ();
					}

					GetComponent<AudioSource>().clip = audioIndietro;
					GetComponent<AudioSource>().Play ();
					if (Application.loadedLevelName == "Sfide") {
						PlayerPrefs.SetInt ("IndiceTemp", script.GetComponent<Scorri>().indice);
					}
					script.GetComponent<GestisciLerp> ().enabled = true;
					// preso blocks both exit paths from firing again and routes later frames to
					// the fade-and-countdown branch.
					preso = true;
					if (griglia != null) {
						bool temp1temp = Everyplay.IsRecording ();
						if (temp1temp) {
							Everyplay.PauseRecording ();
						}
						// Scores of 2000000000 or more skip all saving and background changes.
						if (griglia.GetComponent<GrigliaDiGioco> ().punti < 2000000000) {
							griglia.GetComponent<GrigliaDiGioco> ().abilitaColorSfondo = false;
							griglia.GetComponent<GrigliaDiGioco> ().velocitaColorSfondo = 10;
							// The grid is saved only in untimed games. BestTotale takes either
							// mode, while BestScore and BestScoreATempo are kept per mode.
							if (griglia.GetComponent<SalvaGriglia>() != null && griglia.GetComponent<GrigliaDiGioco> ().aTempo == false) {
								griglia.GetComponent<SalvaGriglia>().Salva ();
							}
							if (griglia.GetComponent<GrigliaDiGioco> ().punti > PlayerPrefs.GetInt ("BestTotale")) {
								PlayerPrefs.SetInt ("BestTotale", (int)griglia.GetComponent<GrigliaDiGioco> ().punti);
							}

							if (griglia.GetComponent<GrigliaDiGioco> ().punti > PlayerPrefs.GetInt ("BestScore") && griglia.GetComponent<GrigliaDiGioco> ().aTempo == false) {
								PlayerPrefs.SetInt ("BestScore", (int)griglia.GetComponent<GrigliaDiGioco> ().punti);
							}

							if (griglia.GetComponent<GrigliaDiGioco> ().punti > PlayerPrefs.GetInt ("BestScoreATempo") && griglia.GetComponent<GrigliaDiGioco> ().aTempo == true) {
								PlayerPrefs.SetInt ("BestScoreATempo", (int)griglia.GetComponent<GrigliaDiGioco> ().punti);
							}

							if (griglia.GetComponent<GrigliaDiGioco> ().aTempo == false) {
								PlayerPrefs.SetInt ("UltimaPartita", (int)griglia.GetComponent<GrigliaDiGioco> ().punti);
							} else {
								if (griglia.GetComponent<GrigliaDiGioco> ().punti < 2000000000) {
									PlayerPrefs.SetInt ("UltimaPartitaATempo", (int)griglia.GetComponent<GrigliaDiGioco> ().punti);
								}
							}

							// For example, 3000 points with tempo 60 gives 50, which is stored
							// only if it beats the saved best.
							if (griglia.GetComponent<GrigliaDiGioco> ().aTempo == true && griglia.GetComponent<GrigliaDiGioco> ().punti / griglia.GetComponent<GrigliaDiGioco> ().tempo > PlayerPrefs.GetFloat ("BestPuntiSecondoATempo")) {
								PlayerPrefs.SetFloat ("BestPuntiSecondoATempo", griglia.GetComponent<GrigliaDiGioco> ().punti / griglia.GetComponent<GrigliaDiGioco> ().tempo);
							}
						}
					}
					// Scambia swaps every LerpIniziale found now, but GestisciLerp animates only
					// the objects in its Awake snapshot.
					tutto = FindObjectsOfType (typeof (GameObject)) as GameObject[];
					for (int i = 0; i < tutto.Length; i++) {
						if (tutto[i].GetComponent<LerpIniziale> () != null) {
							tutto[i].GetComponent<LerpIniziale> ().enabled = true;
							tutto [i].GetComponent<LerpIniziale> ().Scambia ();
						}
					}
				}
			}
		} else {
			// Runs on every frame after the exit fires. With Volume at 1, the music drops 2.5 per
			// second, so it goes from 1 to silent in 0.4 s.
			if (preso == true) {
				if (audioDiScena != null) {
					if (PlayerPrefs.GetInt("Volume") == 1) {
						audioDiScena.GetComponent<AudioSource> ().volume -= Time.deltaTime * 2.5f;
					}

				}
				timerAttesa -= Time.deltaTime;
				if (timerAttesa <= 0) {
					// AppenaAvviato 1 marks a scene change made here; DontDestroy resets it to 0
					// on pause or quit.
					PlayerPrefs.SetInt("AppenaAvviato", 1);
					if (esciDallaStanza == true) {
						// With esciDallaStanza set, an authenticated Google Play Games player
						// leaves the real-time room before loading.
						if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated()) {
							GooglePlayGames.PlayGamesPlatform.Instance.RealTime.LeaveRoom();

						}

					}
					Application.LoadLevel (nomeLivello);
				}
			} else {
				if (audioDiScena != null) {
					// Before any exit, the music rises 2 per second until it reaches 0.9,
					// overshooting by at most one frame's step, and stops rising once haiPerso is
					// set.
					if (PlayerPrefs.GetInt("Volume") == 1 && audioDiScena.GetComponent<AudioSource> ().volume < 0.9f && (griglia == null || griglia.GetComponent<GrigliaDiGioco>().haiPerso == false)) {
						audioDiScena.GetComponent<AudioSource> ().volume += Time.deltaTime * 2;
					}
				}
			}
		}

		// Repeats the exit without a raycast. Unlike the click path, it leaves recording and
		// BestTotale untouched and clears evita, so GestisciLerp also animates entries that were
		// held back.
		if (Input.GetKeyDown (KeyCode.Escape) && preso == false) {
			script.GetComponent<GestisciLerp> ().enabled = true;
			if (Application.loadedLevelName == "Sfide") {
				PlayerPrefs.SetInt ("IndiceTemp", script.GetComponent<Scorri>().indice);
			}
			GetComponent<AudioSource>().clip = audioIndietro;
			GetComponent<AudioSource>().Play ();
			preso = true;
			if (griglia != null) {
				if (griglia.GetComponent<GrigliaDiGioco> ().punti < 2000000000) {
					griglia.GetComponent<GrigliaDiGioco> ().abilitaColorSfondo = false;
					griglia.GetComponent<GrigliaDiGioco> ().velocitaColorSfondo = 10;
					if (griglia.GetComponent<SalvaGriglia>() != null && griglia.GetComponent<GrigliaDiGioco> ().aTempo == false) {
						griglia.GetComponent<SalvaGriglia>().Salva ();
					}
					if (griglia.GetComponent<GrigliaDiGioco> ().punti > PlayerPrefs.GetInt ("BestScore") && griglia.GetComponent<GrigliaDiGioco> ().aTempo == false) {
						PlayerPrefs.SetInt ("BestScore", (int)griglia.GetComponent<GrigliaDiGioco> ().punti);
					}
					if (griglia.GetComponent<GrigliaDiGioco> ().punti > PlayerPrefs.GetInt ("BestScoreATempo") && griglia.GetComponent<GrigliaDiGioco> ().aTempo == true) {
						PlayerPrefs.SetInt ("BestScoreATempo", (int)griglia.GetComponent<GrigliaDiGioco> ().punti);
					} else {
						if (griglia.GetComponent<GrigliaDiGioco> ().punti > PlayerPrefs.GetInt ("BestScoreATempo") && griglia.GetComponent<GrigliaDiGioco> ().aTempo == true && griglia.GetComponent<GrigliaDiGioco> ().punti < 2000000000) {
							PlayerPrefs.SetInt ("BestScoreATempo", (int)griglia.GetComponent<GrigliaDiGioco> ().punti);
						}
					}

					if (griglia.GetComponent<GrigliaDiGioco> ().aTempo == false) {
						PlayerPrefs.SetInt ("UltimaPartita", (int)griglia.GetComponent<GrigliaDiGioco> ().punti);
					} else {
						PlayerPrefs.SetInt ("UltimaPartitaATempo", (int)griglia.GetComponent<GrigliaDiGioco> ().punti);
					}

					if (griglia.GetComponent<GrigliaDiGioco> ().aTempo == true && griglia.GetComponent<GrigliaDiGioco> ().punti / griglia.GetComponent<GrigliaDiGioco> ().tempo > PlayerPrefs.GetFloat ("BestPuntiSecondoATempo")) {
						PlayerPrefs.SetFloat ("BestPuntiSecondoATempo", (int)griglia.GetComponent<GrigliaDiGioco> ().punti / griglia.GetComponent<GrigliaDiGioco> ().tempo);

					}
				}
			}
			tutto = FindObjectsOfType (typeof (GameObject)) as GameObject[];
			for (int i = 0; i < tutto.Length; i++) {
				if (tutto[i].GetComponent<LerpIniziale> () != null) {
					tutto[i].GetComponent<LerpIniziale> ().evita = false;
					tutto [i].GetComponent<LerpIniziale> ().Scambia ();
				}
			}
		}
	}

}
