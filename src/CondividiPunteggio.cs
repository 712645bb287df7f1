/*
 * Shares the player's last score on the Facebook feed when a click hits this object. The wording
 * is Italian or English according to the "Lingua" pref, and the mode label comes from the infinito
 * and atempo flags. Update casts a ray from the pointer; on a hit it builds the score text from
 * saved prefs, then posts one entry for each mode flag that is set. These posts have no callback,
 * so no reward is given.
 */
using UnityEngine;

public class CondividiPunteggio : MonoBehaviour {

	string punti;

	/// <summary>
	/// If both flags are set, two posts go out and both show the timed score; if neither is set,
	/// nothing is posted.
	/// </summary>
	public bool infinito;
	public bool atempo;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown (0)) {

			Ray mouseRay = Camera.main.ScreenPointToRay (Input.mousePosition);

			RaycastHit hit;

			if (Physics.Raycast (mouseRay, out hit)) {

				if (hit.collider.gameObject == gameObject) {

					// Prefers the saved score string of the last unlimited game; when that is
					// empty, it falls back to the integer "UltimaPartita" formatted with group
					// separators by N0.
					if (PlayerPrefs.GetString ("SalvataggioPuntiStringaInfUltima") != string.Empty) {

						punti = PlayerPrefs.GetString ("SalvataggioPuntiStringaInfUltima");

					} else {

						punti = PlayerPrefs.GetInt ("UltimaPartita").ToString ("N0");

					}

					// Timed mode always overrides whichever value was chosen above.
					if (atempo == true) {

						punti = PlayerPrefs.GetInt ("UltimaPartitaATempo").ToString ("N0");

					}

					// Under a culture that groups with commas, 1234567 formats as "1,234,567" and
					// becomes "1.234.567".
					punti = punti.Replace (",", ".");

					if (infinito == true) {

						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {

							FB.Feed (
								string.Empty,
								"http://apps.facebook.com/" + FB.AppId + "/?challenge_brag=" + (FB.IsLoggedIn ? FB.UserId : "guest"),
								"Ho raggiunto " + punti + " punti nella modalità Infinito!",
								"Qualcuno riuscirà a battermi?",
								string.Empty,
								"http://imageshack.com/a/img661/5083/nTIwtq.png",
								string.Empty,
								string.Empty,
								string.Empty,
								string.Empty,
								null,
								null
							);

						}

						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
							
							FB.Feed (
								string.Empty,
								"http://apps.facebook.com/" + FB.AppId + "/?challenge_brag=" + (FB.IsLoggedIn ? FB.UserId : "guest"),
								"I reached " + punti + " points in Unlimited mode!",
								"Will someone be able to beat me?",
								string.Empty,
								"http://imageshack.com/a/img661/5083/nTIwtq.png",
								string.Empty,
								string.Empty,
								string.Empty,
								string.Empty,
								null,
								null
							);

						}

					}

					// The timed posts use a different picture from the unlimited ones, and the
					// same wording pattern.
					if (atempo == true) {

						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {

							FB.Feed (
								string.Empty,
								"http://apps.facebook.com/" + FB.AppId + "/?challenge_brag=" + (FB.IsLoggedIn ? FB.UserId : "guest"),
								"Ho raggiunto " + punti + " punti nella modalità A Tempo!",
								"Qualcuno riuscirà a battermi?",
								string.Empty,
								"https://imagizer.imageshack.us/v2/512x512q90/910/WtF4nD.png",
								string.Empty,
								string.Empty,
								string.Empty,
								string.Empty,
								null,
								null
							);
							
						}
						
						if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
							
							FB.Feed (
								string.Empty,
								"http://apps.facebook.com/" + FB.AppId + "/?challenge_brag=" + (FB.IsLoggedIn ? FB.UserId : "guest"),
								"I reached " + punti + " points in Timed mode!",
								"Will someone be able to beat me?",
								string.Empty,
								"https://imagizer.imageshack.us/v2/512x512q90/910/WtF4nD.png",
								string.Empty,
								string.Empty,
								string.Empty,
								string.Empty,
								null,
								null
							);
							
						}

					}

				}

			}

		}

	}

}
