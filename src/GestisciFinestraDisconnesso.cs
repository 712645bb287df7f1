/*
 * Shows a disconnection window when the multiplayer controller reports that the opponent has left
 * and fewer than three online games are counted. Clicking the OkDisconnesso object plays the exit
 * lerps, and once timer runs out the SceltaOnline scene loads.
 */
using UnityEngine;

public class GestisciFinestraDisconnesso : MonoBehaviour {
    public GameObject finestra;
    public bool partita;

    bool preso;

    public float timer = 0.6f;

    bool finito;

	// Use this for initialization
	void Start () {
        finestra.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
        if (MultiplayerController.Instance.uscito && PlayerPrefs.GetInt("NumeroPartitaOnline") < 3) {
            finito = true;

            // The controller flag is cleared at once, so this block runs only once per
            // disconnection, while finito keeps the click check below active afterwards.
            MultiplayerController.Instance.uscito = false;
            finestra.SetActive(true);

            if (partita) {
                GetComponent<GestisciLerp>().enabled = true;
                GameObject.Find("Griglia").GetComponent<GrigliaDiGioco>().enabled = false;
            }

            GetComponent<GestisciLerp>().Awake();
        }

        if (Input.GetMouseButtonDown(0) && finito) {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		    RaycastHit hit;
			if (Physics.Raycast(ray, out hit)) {
                if (hit.collider.gameObject.name == "OkDisconnesso") {
                    preso = true;
                    for (int i = 0; i < GetComponent<GestisciLerp>().tutto.Length; i++) {
                        if (GetComponent<GestisciLerp>().tutto[i].GetComponent<LerpIniziale>() != null) {
                            GetComponent<GestisciLerp>().tutto[i].GetComponent<LerpIniziale>().Scambia();
                        } 
                    }

		        }
            }
        }


        if (preso) {
                // The countdown starts only after the click, so with the default 0.6 the scene
                // changes about 0.6 seconds after OK is pressed, while the lerps run.
                timer-=Time.deltaTime;
        }
        if (timer < 0) {
            Application.LoadLevel("SceltaOnline");
        }
	}
}
