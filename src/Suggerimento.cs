/*
 * Builds one end-of-game hint from the last game's stats, which Awake reads from PlayerPrefs. A
 * chain of checks runs in a fixed priority order, and the first rule that matches writes its text
 * to the TextMesh on the same GameObject and returns. The "Lingua" preference, compared against
 * LANGUAGE, picks between the Italian and English wording of each hint. If no rule matches, one of
 * three general hints is picked at random.
 */
using UnityEngine;

public class Suggerimento : MonoBehaviour {

    /// <summary>
    /// Stats copied from PlayerPrefs in Awake. stringaFinale holds the chosen hint before it is
    /// written to the TextMesh.
    /// </summary>
    private float tempo;
    private int punti;
    private int mosse;
    private int bonusAttivati;
    private int righeColCancellate;
    private int oggettiUsati;
    private string stringaFinale;

    // Use this for initialization
    void Awake () {
        // PlayerPrefs returns 0 for a missing key. So with no saved stats, tempo is 0 and the
        // first rule below (under 20) is always the one shown.
        oggettiUsati = PlayerPrefs.GetInt ("SUGGOggetti");
        tempo = PlayerPrefs.GetFloat ("SUGGTempo");
        punti = PlayerPrefs.GetInt ("SUGGPunti");
        mosse = PlayerPrefs.GetInt ("SUGGMosse");
        bonusAttivati = PlayerPrefs.GetInt ("SUGGBonusAttivati");
        righeColCancellate = PlayerPrefs.GetInt ("SUGGRigColCancellate");

        // Each matching rule returns, so earlier rules take priority. For example, tempo 15 with
        // punti 50 shows this time hint, not the low-score one.
        if(tempo < 20){
			if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
				stringaFinale = "Gioca con calma, ricorda che hai tutto \n il tempo che vuoi a disposizione";
			}
			if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
				stringaFinale = "Play quietly and without rapidity \n you've got all the time you need";
			}

				GetComponent<TextMesh> ().text = stringaFinale;
				return;
        }

        // Covers 70 to 99 inclusive; anything below 70 falls to the next rule. So punti 80 gets
        // the bonus hint and punti 50 gets the tutorial hint.
        if(punti < 100 && punti >= 70){
			if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
				stringaFinale = "Che punteggio basso! Sicuro di aver \n usato abbastanza bonus?";
			}
			if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
				stringaFinale = "What a bad score! Are you sure that \n you've used enough bonuses?";
			}

				GetComponent<TextMesh> ().text = stringaFinale;
				return;
        }

        if(punti < 70){
			if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
				stringaFinale = "Che punteggio basso! Sicuro di aver \n effettuato il tutorial?";
			}
			if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
				stringaFinale = "What a bad score! Are you sure that \n you've done the tutorial?";
			}

				GetComponent<TextMesh> ().text = stringaFinale;
				return;
        }

		// The int overload of Random.Range excludes its upper bound, so probabilita is 0 to 99.
		// Only 61 to 99 pass the check below, so a player with no items used sees the shop hint in
		// 39 of 100 cases and otherwise falls through.
		int probabilita = 0;
		probabilita = Random.Range (0, 100);
		if (oggettiUsati < 1 && probabilita > 60) {
			if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
				stringaFinale = "Ricorda che al negozio vendono bonus \n interessanti, dagli un'occhiata";
			}
			if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
				stringaFinale = "Remember that in the shop other bonuses \n are available, check them out";
			}

				GetComponent<TextMesh> ().text = stringaFinale;
				return;
		}

		// Reached only with punti of at least 100, so a very high score skips all of the remaining
		// advice.
		if (punti > 1000000) {
			if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
				stringaFinale = "Sembra che tu non abbia bisogno di consigli \n non ti resta che scalare le classifiche!";
			}
			if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
				stringaFinale = "It seems like you don't need suggestions... \n all you can do now is to rise in the ranks";
			}

				GetComponent<TextMesh> ().text = stringaFinale;
				return;
		}

		// An exact match on 666. Because it comes before the bonus and time checks, it wins over
		// them.
		if (punti == 666) {
			if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
				stringaFinale = "Che brutto punteggio! \n sicuro di essere umano ? ;)";
			}
			if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
				stringaFinale = "Bad score! \n Are you sure you're a human? ;)";
			}

				GetComponent<TextMesh> ().text = stringaFinale;
				return;
		}
			
		// A low bonus count takes priority over the time and score checks below.
		if (bonusAttivati < 10) {
			if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
				stringaFinale = "Ricorda che la chiave per avere punteggi \n sempre più alti sono i bonus! Usali più spesso";
			}
			if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
				stringaFinale = "The keys to get high scores are the bonuses \n use them more and more";
			}

				GetComponent<TextMesh> ().text = stringaFinale;
				return;
		}

		 // Both conditions must hold. For example, tempo 90 and punti 9000 shows this hint, while
		 // tempo 30 and punti 9000 moves on to the next rule.
		 if(tempo > 60 && punti < 10000){
			if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
				stringaFinale = "In così tanto tempo dovresti aver \n fatto più punti! Ricorda i 'x2' ;)";
			}
			if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
				stringaFinale = "In so much time you should have done \n more points ! Remember the 'x2' ;)";
			}

				GetComponent<TextMesh> ().text = stringaFinale;
				return;
		}

		// Reached only when tempo is at most 60 or punti is at least 10000. In practice this means
		// a short game scoring from 100 up to 7999.
		if (punti < 8000) {
			if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
				stringaFinale = "Usa molto di più i bonus moltiplicatore! \n solo così farai punteggi più alti";
			}
			if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
				stringaFinale = "Use multiplier bonus! \n only then you'll make higher scores!";
			}

				GetComponent<TextMesh> ().text = stringaFinale;
				return;
		}	

		// The last specific rule; it needs the earlier score and bonus checks to have passed.
		if(righeColCancellate < 2){
			if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
				stringaFinale = "Ricorda che se la griglia comincia a riempirsi, \n puoi completare righe e colonne!";
			}
			if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
				stringaFinale = "Remember: if the grid begins to fill, \n try to complete rows and columns!";
			}

				GetComponent<TextMesh> ().text = stringaFinale;
				return;
		}

		// Every earlier assignment is followed by a return, so stringaFinale is still unset here
		// and this fallback block runs whenever execution gets this far.
		if (string.IsNullOrEmpty (stringaFinale)) {

				// Yields 0, 1 or 2 with equal chance, so exactly one of the three general hints
				// below is shown.
				int sceltaCasuale = Random.Range (0, 3);
				if (sceltaCasuale == 0) {
					if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
						stringaFinale = "Le chiavi per il successo sono i bonus \n moltiplicatore! Usali spesso";
					}
					if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
						stringaFinale = "The keys to get high scores are the 'x2' \n bonuses, use them more and more";
					}

						GetComponent<TextMesh> ().text = stringaFinale;
						return;
				}

				if (sceltaCasuale == 1) {
					if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
						stringaFinale = "Usa i crediti che guadagni giocando \n nel negozio! Potresti aumentare i limiti";
					}
					if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
						stringaFinale = "Use credits that you've earned playing \n in the shop!";
					}

						GetComponent<TextMesh> ().text = stringaFinale;
						return;
				}

				if (sceltaCasuale == 2) {
					if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ITALIAN) {
						stringaFinale = "Ricordati che le ricompense delle sfide \n possono sempre aiutare";
					}
					if (PlayerPrefs.GetInt ("Lingua") == (int)LANGUAGE.ENGLISH) {
						stringaFinale = "Remember: the rewards of the challenges \n may always help";
					}

						GetComponent<TextMesh> ().text = stringaFinale;
						return;
				}
		}
    }

}
