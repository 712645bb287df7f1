/*
 * Asks whether the game has been played before. A Sì or No click plays a sound and triggers every
 * LerpIniziale swap, and after attesa seconds the main menu loads for Sì or the tutorial for No.
 */
using UnityEngine;

public class GiaGiocato : MonoBehaviour {

    GameObject[] tutto;

    bool si;
    bool no;

    public float attesa = 0.3f;

	// Use this for initialization
	void Start () {
        // Runs only on the first launch: it turns the volume on and picks Italian when the system
        // language is Italian, English otherwise.
        if (PlayerPrefs.GetInt("PrimoAvvioVolume") == 0) {
            PlayerPrefs.SetInt("PrimoAvvioVolume",1);
            PlayerPrefs.SetInt("Volume",1);
            PlayerPrefs.SetInt("Lingua", (int)(Application.systemLanguage == SystemLanguage.Italian ? LANGUAGE.ITALIAN : LANGUAGE.ENGLISH));
        }

        // The object list is taken once here, so objects created later never get Scambia.
        tutto = FindObjectsOfType<GameObject>();

        PlayerPrefs.SetString("TemaAttivato",("Chiaro"));
        //Per specificare che è la prima volta che si avvia il gioco
        PlayerPrefs.SetInt("AppenaAvviato",1);
    }
	
	// Update is called once per frame
	void Update () {
	    // The si and no flags block any click after the first answer, so the sound and the swap
	    // fire once, even though GetMouseButton is true for as long as the button is held.
	    if (Input.GetMouseButton(0) && !si && !no) {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		    RaycastHit hit;
			if (Physics.Raycast(ray, out hit)) {
                if (hit.collider.gameObject.name == "Sì") {
				    si = true;

                    GetComponent<AudioSource>().Play();

                    for (int i = 0; i < tutto.Length; i++) {
                        if (tutto[i].GetComponent<LerpIniziale>() != null) {
                            tutto[i].GetComponent<LerpIniziale>().Scambia();
                        } 
                    }
		        }
                if (hit.collider.gameObject.name == "No") {
				    no = true;

                    GetComponent<AudioSource>().Play();

                    for (int i = 0; i < tutto.Length; i++) {
                        if (tutto[i].GetComponent<LerpIniziale>() != null) {
                            tutto[i].GetComponent<LerpIniziale>().Scambia();
                        } 
                    }
		        }
            }
        }
        if (si || no) {
            attesa-=Time.deltaTime;
        }
        // With the default 0.3, the scene loads about 0.3 seconds after the answer.
        if (attesa < 0) {
            if (si) {
                Application.LoadLevel("MenuIniziale");
            }
            else {
                Application.LoadLevel("TutorialDefinitivo");
            }
        }
	}
}
