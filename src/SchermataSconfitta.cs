/*
 * Runs the defeat screen for the infinite and timed modes. Start stops any Everyplay recording,
 * counts the game in PlayerPrefs, and submits leaderboard scores and achievements through Social
 * for whichever mode flag is set. Update turns Escape, or a click on a named button, into a
 * choice. It then calls Scambia on the LerpIniziale objects listed by GestisciLerp, spins the
 * chosen button, and loads the next scene when timer runs out; clicking Replay instead plays the
 * last recording.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class SchermataSconfitta : MonoBehaviour {

	public bool torna;
	public bool riprova;
	public float timer = 0.8f;
	GameObject temp;
	public GameObject tornaA;
	public bool tempo;
	public bool infinito;
	AudioSource audioSource;
	public AudioClip audioIndietro;
	public AudioClip audioRiprova;

	// Use this for initialization
	void Start () {
		bool recording = Everyplay.IsRecording();
		if (recording)Everyplay.StopRecording();
		PlayerPrefs.SetInt ("PartiteGiocate", PlayerPrefs.GetInt ("PartiteGiocate") + 1);
		// An object named AudioBottoniSconfitta must exist in the scene, or this line throws.
		audioSource = GameObject.Find ("AudioBottoniSconfitta").GetComponent<AudioSource> ();
		if (infinito == true) {
			if (PlayerPrefs.GetString ("StringaClassificaLeggenda") != string.Empty) {
				string valore = PlayerPrefs.GetString ("StringaClassificaLeggenda");
				// The stored value is scaled down by one million and rounded to the nearest int,
				// e.g. "3700000" becomes 3.7 and then 4.
				long valore2 = System.Convert.ToInt64 (valore);
				float divisioneF = valore2;
				divisioneF /= 1000000f;
				int divisione = System.Convert.ToInt32 (divisioneF);
				// The result of every report is ignored, so a failed submission is not retried.
				Social.ReportScore (divisione, "LEADERBOARD_LEGGENDA_ID", (bool success) => {
					//empty
				});
				// Clearing the string makes this scaled score go out only once per stored value.
				PlayerPrefs.SetString ("StringaClassificaLeggenda", string.Empty);
			}
			Social.ReportScore (PlayerPrefs.GetInt ("UltimaPartita"), "LEADERBOARD_INFINITO_ID", (bool success) => {
				//empty
			});
			Social.ReportProgress ("ACHIEVEMENT_PRIMA_INFINITO_ID", (double)100.0f, (bool success) => {
				//empty
			});
			// Thresholds are strict: a score of exactly 500 does not unlock this achievement.
			if (PlayerPrefs.GetInt ("UltimaPartita") > 500) {
				Social.ReportProgress ("ACHIEVEMENT_INFINITO_500_ID", (double)100.0f, (bool success) => {
					//empty
				});
			}
			if (PlayerPrefs.GetInt ("UltimaPartita") > 10000) {
				Social.ReportProgress ("ACHIEVEMENT_INFINITO_10000_ID", (double)100.0f, (bool success) => {
					//empty
				});
			}
			if (PlayerPrefs.GetInt ("UltimaPartita") > 100000) {
				Social.ReportProgress ("ACHIEVEMENT_INFINITO_100000_ID", (double)100.0f, (bool success) => {
					//empty
				});
			}
			if (PlayerPrefs.GetInt ("UltimaPartita") > 10000000) {
				Social.ReportProgress ("ACHIEVEMENT_INFINITO_10000000_ID", (double)100.0f, (bool success) => {
					//empty
				});
			}
		}
		if (tempo == true) {
			Social.ReportScore (PlayerPrefs.GetInt ("UltimaPartitaATempo"), "LEADERBOARD_TEMPO_ID", (bool success) => {
				//empty
			});
			Social.ReportProgress ("ACHIEVEMENT_PRIMA_TEMPO_ID", (double)100.0f, (bool success) => {
				//empty
			});
			if (PlayerPrefs.GetFloat ("BestPuntiSecondoATempo") > 10f) {
				Social.ReportProgress ("ACHIEVEMENT_TEMPO_PUNTI_SECONDO_ID", (double)100.0f, (bool success) => {
					//empty
				});
			}
			if (PlayerPrefs.GetInt ("BestScoreATempo") > 10000) {
				Social.ReportProgress ("ACHIEVEMENT_TEMPO_10000_ID", (double)100.0f, (bool success) => {
					//empty
				});
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			audioSource.clip = audioIndietro;
			// Play is started only when nothing is playing, so repeated presses do not restart the
			// sound.
			if (!audioSource.isPlaying) {
				audioSource.Play ();
			}
			torna = true;
			// Escape uses tornaA as the object to spin, the same path as clicking TornaAlMenu.
			temp = tornaA;
			for (int i = 0; i < GetComponent<GestisciLerp> ().tutto.Length; i++) {
				if (GetComponent<GestisciLerp> ().tutto [i].GetComponent<LerpIniziale> () != null) {
					GetComponent<GestisciLerp> ().tutto [i].GetComponent<LerpIniziale> ().Scambia ();
				}
			}
		}
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit)) {
				if (hit.collider.gameObject.name == "TornaAlMenu") {
					audioSource.clip = audioIndietro;
					if (!audioSource.isPlaying) {
						audioSource.Play ();
					}
					torna = true;
					temp = hit.collider.gameObject;
					for (int i = 0; i < GetComponent<GestisciLerp> ().tutto.Length; i++) {
						if (GetComponent<GestisciLerp> ().tutto [i].GetComponent<LerpIniziale> () != null) {
							GetComponent<GestisciLerp> ().tutto [i].GetComponent<LerpIniziale> ().Scambia ();
						}
					}
				}
				if (hit.collider.gameObject.name == "RiprovaPartita") {
					audioSource.clip = audioRiprova;
					if (!audioSource.isPlaying) {
						audioSource.Play ();
					}
					riprova = true;
					temp = hit.collider.gameObject;
					for (int i = 0; i < GetComponent<GestisciLerp> ().tutto.Length; i++) {
						if (GetComponent<GestisciLerp> ().tutto [i].GetComponent<LerpIniziale> () != null) {
							GetComponent<GestisciLerp> ().tutto [i].GetComponent<LerpIniziale> ().Scambia ();
						}
					}
				}
				if (hit.collider.gameObject.name == "Replay") {
					// For a Lingua value other than Italian or English, the metadata text stays
					// empty.
					string stringa = string.Empty;
					if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
					stringa = "Ho appena fatto " + PlayerPrefs.GetString ("UltimaPartitaEveryplay") + " punti in 9x9 !";
					} else if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
					stringa = "I've just reached " + PlayerPrefs.GetString ("UltimaPartitaEveryplay") + " points in 9x9 !";
					}
					Everyplay.SetMetadata ("stringa",stringa);
					Everyplay.PlayLastRecording ();
				}
			}
		}
		// A non-null temp means a choice was made; from then on the countdown and the spin run
		// every frame.
		if (temp != null) {
			timer -= Time.deltaTime;

			if (temp.name == "TornaAlMenu") {
				// Each frame the angle eases toward the target by Time.deltaTime * 4 of the
				// remaining gap, about 6.7% at 60 fps.
				Vector3 targa = Vector3.Lerp (temp.transform.rotation.eulerAngles, new Vector3 (0, 0, -150), Time.deltaTime * 4f);
				temp.transform.rotation = Quaternion.Euler (targa);
			}
			if (temp.name == "RiprovaPartita") {
				Vector3 targa = Vector3.Lerp (temp.transform.rotation.eulerAngles, new Vector3 (0, 0, 450), Time.deltaTime * 4f);
				temp.transform.rotation = Quaternion.Euler (targa);
			}

			// The chosen button must carry LerpIniziale, since the lookup result is used without a
			// null check.
			temp.GetComponent<LerpIniziale> ().posizione = false;
			// With the default 0.8 s timer, the scene changes about 48 frames after the choice at
			// 60 fps.
			if (timer <= 0) {
				if (torna == true) {
					PlayerPrefs.SetInt ("AppenaAvviato", 1);
					Application.LoadLevel ("MenuIniziale");
				}
				if (riprova == true) {
					// infinito is checked before tempo, so with both set the retry goes to
					// PartitaInfinito; with neither set, nothing loads.
					if (infinito == true) {
						Application.LoadLevel ("PartitaInfinito");
					} else {
						if (tempo == true) {
							Application.LoadLevel ("PartitaTempo");
						}
					}
				}
			}
		}
	}
}
