/*
 * Runs the defeat screen's choices by click. NO, BonusRisTutta and BonusRisMeta each reverse every
 * cached LerpIniziale, lock further choices and start the timerNo countdown. When the countdown
 * ends, a restart loads PartitaInfinito and NO loads Sconfitta. The two restart bonuses spend one
 * use each and store the score to restart with in RicominciaCon. BonusRaddoppia spends one use,
 * saves double the score and disables TestoUgualeA so that Update counts the shown score up.
 */
using UnityEngine;

public class BonusFinali : MonoBehaviour {

	// Use this for initialization
	private GameObject[] tutto;
	private bool presoNo, ricomincia;
	public float timerNo = 0.40f;
	public TextMesh testoPunti;
	public AudioClip perso, riprendi;
	private long punteggio;
	private float temp;
	void Start () {
		// Only objects active at Start are cached, so objects activated later are not reached by
		// Scambia.
		tutto = FindObjectsOfType<GameObject>();
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!testoPunti.GetComponent<TestoUgualeA> ().enabled) {
			// temp eases toward punteggio; N0 adds group separators and commas become dots, so in
			// a comma culture 3000 reads 3.000.
			temp = Mathf.Lerp(temp,punteggio,Time.deltaTime*3.5f);
			testoPunti.text = temp.ToString ("N0");
			testoPunti.text = testoPunti.text.Replace (",", ".");
		}
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray_;
			ray_ = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit_;
			// presoNo blocks every later click once a choice is made.
			if (!presoNo) {
				if (Physics.Raycast (ray_, out hit_)) {
					if (hit_.collider.gameObject.name == "NO") {
						gameObject.GetComponent<AudioSource> ().clip = perso;
						gameObject.GetComponent<AudioSource> ().Play ();
						for (int i = 0; i < tutto.Length; i ++) {
							if (tutto[i].GetComponent<LerpIniziale>() != null)
								tutto[i].GetComponent<LerpIniziale>().Scambia();
						}
						presoNo = true;
						GameObject.Find ("BonusRaddoppia").SetActive(false);
					}
					
					if (hit_.collider.gameObject.name == "BonusRisTutta" && PlayerPrefs.GetInt ("BonusRisTutta") > 0) {
						for (int i = 0; i < tutto.Length; i ++) {
							if (tutto[i].GetComponent<LerpIniziale>() != null)
								tutto[i].GetComponent<LerpIniziale>().Scambia();
						}
						if (!testoPunti.GetComponent<TestoUgualeA> ().enabled) {
							GameObject.Find ("BonusRaddoppia").SetActive(false);
						}
						presoNo = true;
						gameObject.GetComponent<AudioSource>().clip = riprendi;
						gameObject.GetComponent<AudioSource>().Play();
						ricomincia = true;
						// temp stays 0 unless the score was doubled, so only then is punteggio
						// kept instead of being read from the text.
						if (temp == 0) 
							punteggio = System.Convert.ToInt64 (testoPunti.text.Replace(".", string.Empty));
						PlayerPrefs.SetInt ("BonusRisTutta", PlayerPrefs.GetInt("BonusRisTutta")-1);
						PlayerPrefs.SetString ("RicominciaCon", punteggio.ToString ());
					}
					
					if (hit_.collider.gameObject.name == "BonusRisMeta" && PlayerPrefs.GetInt ("BonusRisMeta") > 0) {
						for (int i = 0; i < tutto.Length; i ++) {
							if (tutto[i].GetComponent<LerpIniziale>() != null)
								tutto[i].GetComponent<LerpIniziale>().Scambia();
						}
						if (!testoPunti.GetComponent<TestoUgualeA> ().enabled) {
							GameObject.Find ("BonusRaddoppia").SetActive(false);
						}
						presoNo = true;
						gameObject.GetComponent<AudioSource>().clip = riprendi;
						gameObject.GetComponent<AudioSource>().Play();
						ricomincia = true;
						PlayerPrefs.SetInt ("BonusRisMeta", PlayerPrefs.GetInt("BonusRisMeta")-1);
						// Dots are stripped before parsing and the division truncates: 12.345
						// becomes 12345, then 6172.
						testoPunti.text = testoPunti.text.Replace(".", string.Empty);
						long puntiRicomincia;
						long.TryParse(testoPunti.text, out puntiRicomincia);
						puntiRicomincia /= 2;
						PlayerPrefs.SetString("RicominciaCon", puntiRicomincia.ToString ());
					}
					
					if (hit_.collider.gameObject.name == "BonusRaddoppia" && PlayerPrefs.GetInt ("BonusRaddoppia") > 0) {
						// Disabling the collider stops a second doubling through this button.
						hit_.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
						foreach (Transform t in hit_.collider.transform) {
							t.gameObject.GetComponent<LerpIniziale>().Scambia();
						}
						hit_.collider.gameObject.GetComponent<LerpIniziale>().Scambia();
						PlayerPrefs.SetInt("BonusRaddoppia", PlayerPrefs.GetInt("BonusRaddoppia")-1);
						// Example: 1.500 parses to 1500, temp starts at 1500 and punteggio becomes
						// 3000, so the text counts up.
						long.TryParse(testoPunti.text.Replace(".", string.Empty), out punteggio);
						temp = System.Convert.ToSingle(punteggio);
						punteggio *= 2;
						testoPunti.GetComponent<TestoUgualeA>().enabled = false;
						PlayerPrefs.SetString ("SalvataggioPuntiStringaInfUltima", punteggio.ToString());
					}
				}
			}
		}
		// The countdown starts only after a choice, so the scene changes 0.40 s later by default.
		if (presoNo) {
			timerNo -= Time.deltaTime;
		}
		if (timerNo < 0) {
			if (ricomincia) {
				Application.LoadLevel ("PartitaInfinito");
				// A restart also clears the saved last score.
				PlayerPrefs.SetString ("SalvataggioPuntiStringaInfUltima", "");
			} else {
				Application.LoadLevel ("Sconfitta");
			}
		}
	}
}
