/*
 * Runs the tutorial pointer. After timerIniziale, it steps through eight phases, each ended by its
 * own countdown. In each phase it moves this sprite toward the matching casella, turns on the
 * matching tut flag on the grid, and passes the aumenta highlight from one arrow to the next. It
 * also asks the social platform to sign in, swaps some cell sprites during set phases, and fades
 * this sprite out once Sconfitta's parti is true, which the last phase sets.
 */
using UnityEngine;
//per fare il request della selezione del nome e l'inizializzazione del Play Game Services
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class GiraIntorno : MonoBehaviour {
    public GameObject griglia;
    SpriteRenderer so;

    /// <summary>
    /// velocita scales the alpha fade and velRot the position lerp; both are multiplied by
    /// Time.deltaTime in Update.
    /// </summary>
    public float velocita;
    public float velRot;

    public float aumX;
    public float aumY;
    public bool fase1;
    public bool fase2;
    public bool fase3;
    public bool fase4;
    public bool fase5;
    public bool fase6;
    public bool fase7;
    public bool fase8;

    public Transform casella1;
    public Transform casella2;
    public Transform casella3;
    public Transform casella4;
    public Transform casella5;
    public Transform casella6;
    public Transform casella7;
    public Transform casella8;

    /// <summary>
    /// All eight timers start counting together once timerIniziale passes zero, so each value is an
    /// absolute time: with the defaults, phase one ends about 5.5 seconds after the start (2.5 +
    /// 3), phase two at 8.5, and so on every three seconds up to 26.5.
    /// </summary>
    public float timerIniziale = 2.5f;
    public float timer = 3;
    public float timer2 = 6;
    public float timer3 = 9;
    public float timer4 = 12;
    public float timer5 = 15;
    public float timer6 = 18;
    public float timer7 = 21;
    public float timer8 = 24;

    public Sprite riga;
    public Sprite per2;

    bool fatto;

    public GameObject freccia1;
    public GameObject freccia2;
    public GameObject freccia3;
    public GameObject freccia4;
    public GameObject freccia5;
    public GameObject freccia6;
    public GameObject freccia7;

	// Use this for initialization
	void Start () {
        // Activate makes Play Games the Social platform, so the Social.localUser calls in Update
        // go through it.
        GooglePlayGames.PlayGamesPlatform.Activate();

        // Only fase1 starts true here; each later phase is entered only through the previous
        // phase's timer check.
        fase1 = true;
        so = GetComponent<SpriteRenderer>();

        //disattivo la griglia in modo da avere l'accederre alle caselle solo dopo il tutorial
        griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
	}
	
	// Update is called once per frame
	void Update () {

        // EvitaConnessione is set inside the callback on both success and failure, so sign-in is
        // tried once per saved state. Until the callback runs, Authenticate is called again every
        // frame while the user is not authenticated.
        if (!Social.localUser.authenticated && PlayerPrefs.GetInt("EvitaConnessione") == 0) {
            //implemento una funzione anonima con la keyword "delegate"
            Social.localUser.Authenticate(delegate(bool success) {
            // handle success or failure
                if (success)
                {
                    Debug.Log("Success");
                }
                else
                {
                    Debug.Log("Unsuccess");
                }
                PlayerPrefs.SetInt("EvitaConnessione",1);
            });
        }



        // Once the tutorial has ended, the alpha moves toward 0 at three times velocita, so the
        // pointer fades out faster than it faded in during phase one.
        if (griglia.GetComponent<Sconfitta>().parti) {
            so.color = Color.Lerp(so.color,new Color(so.color.r,so.color.g,so.color.b,0),Time.deltaTime*velocita*3); 
        }

        // These sprite swaps are never undone here, so each cell keeps its new sprite after its
        // phase ends.
        if (fase3 || fase4) {
            casella4.gameObject.GetComponent<SpriteRenderer>().sprite = riga;
        }
        if (fase4 || fase5) {
            casella5.gameObject.GetComponent<SpriteRenderer>().sprite = per2;
        }
        if (fase6) {
            casella6.gameObject.GetComponent<SpriteRenderer>().sprite = per2;
        }


        // timerIniziale keeps decreasing below zero; only its sign is checked.
        timerIniziale-=Time.deltaTime;
        if (timerIniziale < 0) {
            //funzione per attivare le varie fasi con le frecce che puntano alle caselle
            timer-=Time.deltaTime;
            timer2-=Time.deltaTime;
            timer3-=Time.deltaTime;
            timer4-=Time.deltaTime;
            timer5-=Time.deltaTime;
            timer7-=Time.deltaTime;
            timer6-=Time.deltaTime;
            timer8-=Time.deltaTime;
            // Each check needs its own phase flag, so a timer crossing zero does nothing unless
            // the phase before it is active. The checks run in order within one frame, so if a
            // later timer is set lower than an earlier one, that phase ends in the same frame it
            // begins.
            if (timer < 0 && fase1) {
                fase1 = false;
                fase2 = true;
                //passo alla griglia la variabile appropriata con cui indicare quando il tutorial inizia, passaggi analoghi per gli altri timer tra un if e l'altro
                griglia.GetComponent<GrigliaDiGioco>().tut1 = true;
                // Arrow k is raised when phase k + 1 begins, so the arrow numbers run one step
                // behind the phase numbers.
                freccia1.GetComponent<Attivato>().aumenta = true;
            }
            if (timer2 < 0 && fase2) {
                fase2 = false;
                fase3 = true;
                griglia.GetComponent<GrigliaDiGioco>().tut2 = true;
                freccia1.GetComponent<Attivato>().aumenta = false;
                freccia1.GetComponent<Attivato>().diminuisci = true;
                // The outgoing arrow switches from aumenta to diminuisci with its speed tripled;
                // for example, a velocita of 2 becomes 6.
                freccia1.GetComponent<Attivato>().velocita *=3;
                freccia2.GetComponent<Attivato>().aumenta = true;
            }
            if (timer3 < 0 && fase3) {
                fase3 = false;
                fase4=true;
                griglia.GetComponent<GrigliaDiGioco>().tut3 = true;
                freccia2.GetComponent<Attivato>().aumenta = false;
                freccia2.GetComponent<Attivato>().diminuisci = true;
                freccia2.GetComponent<Attivato>().velocita *=3;
                freccia3.GetComponent<Attivato>().aumenta = true;
            }
            if (timer4 < 0 && fase4) {
                freccia3.GetComponent<Attivato>().aumenta = false;
                freccia3.GetComponent<Attivato>().diminuisci = true;
                freccia3.GetComponent<Attivato>().velocita *=3;
                freccia4.GetComponent<Attivato>().aumenta = true;
                fase4 = false;
                fase5=true;
                griglia.GetComponent<GrigliaDiGioco>().tut4 = true;
            }
            if (timer5 < 0 && fase5) {
                freccia4.GetComponent<Attivato>().aumenta = false;
                freccia4.GetComponent<Attivato>().diminuisci = true;
                freccia4.GetComponent<Attivato>().velocita *=3;
                freccia5.GetComponent<Attivato>().aumenta = true;
                fase5 = false;
                fase6=true;
                griglia.GetComponent<GrigliaDiGioco>().tut5 = true;
            }
            if (timer6 < 0 && fase6) {
                freccia5.GetComponent<Attivato>().aumenta = false;
                freccia5.GetComponent<Attivato>().diminuisci = true;
                freccia5.GetComponent<Attivato>().velocita *=3;
                freccia6.GetComponent<Attivato>().aumenta = true;
                fase6 = false;
                fase7=true;
                griglia.GetComponent<GrigliaDiGioco>().tut6 = true;
            }
            if (timer7 < 0 && fase7) {
                freccia6.GetComponent<Attivato>().aumenta = false;
                freccia6.GetComponent<Attivato>().diminuisci = true;
                freccia6.GetComponent<Attivato>().velocita *=3;
                freccia7.GetComponent<Attivato>().aumenta = true;
                fase7 = false;
                fase8=true;
                griglia.GetComponent<GrigliaDiGioco>().tut7 = true;
            }
            if (timer8 < 0 && fase8) {
                freccia7.GetComponent<Attivato>().aumenta = false;
                freccia7.GetComponent<Attivato>().diminuisci = true;
                // The last arrow's speed is multiplied by only 1.3, and no arrow gets aumenta
                // because there is no eighth arrow.
                freccia7.GetComponent<Attivato>().velocita *=1.3f;
                // Clearing fase8 leaves every phase flag false, so none of the position blocks
                // below moves the pointer after this.
                fase8 = false;
                //a questo punto il tutorial è finito, ottengo la griglia e setto a true la bool parti
                griglia.GetComponent<Sconfitta>().parti = true;
            }

            //attivato in base alla variabile bool, da qui in poi viene mostrata la griglia e sotto viene mostrata la freccia per indicare le varie caselle
            if (fase1) {
                // Only phase one raises the alpha toward 1; later phases keep whatever alpha it
                // reached.
                so.color = Color.Lerp(so.color, new Color(so.color.r,so.color.g,so.color.b,1),Time.deltaTime*velocita); 
                // Lerp with Time.deltaTime times a rate moves a fraction of the remaining gap each
                // frame. At 60 fps with a velRot of 6, that fraction is 0.1, so the pointer eases
                // toward the cell plus the aumX, aumY offset without exactly reaching it. Lerp
                // clamps t at 1, so a very large rate snaps the pointer straight to the target.
                float x = Mathf.Lerp(transform.position.x,aumX+casella1.transform.position.x,Time.deltaTime*velRot);
                float y = Mathf.Lerp(transform.position.y,aumY+casella1.position.y,Time.deltaTime*velRot);
                // z is kept as it is, so only x and y follow the cell.
                float z = transform.position.z;
                transform.position = new Vector3(x,y,z);
            }
            if (fase2) {
                // Each later phase repeats the same approach toward its own casella with the same
                // offset. Each transition clears the current flag before setting the next, so
                // normally only one of these blocks runs in a frame.
                float x = Mathf.Lerp(transform.position.x,aumX+casella2.transform.position.x,Time.deltaTime*velRot);
                float y = Mathf.Lerp(transform.position.y,aumY+casella2.position.y,Time.deltaTime*velRot);
                float z = transform.position.z;
                transform.position = new Vector3(x,y,z);
            }
            if (fase3) {
                float x = Mathf.Lerp(transform.position.x,aumX+casella3.transform.position.x,Time.deltaTime*velRot);
                float y = Mathf.Lerp(transform.position.y,aumY+casella3.position.y,Time.deltaTime*velRot);
                float z = transform.position.z;
                transform.position = new Vector3(x,y,z);
            }
            if (fase4) {
                float x = Mathf.Lerp(transform.position.x,aumX+casella4.transform.position.x,Time.deltaTime*velRot);
                float y = Mathf.Lerp(transform.position.y,aumY+casella4.position.y,Time.deltaTime*velRot);
                float z = transform.position.z;
                transform.position = new Vector3(x,y,z);
            }
            if (fase5) {
                float x = Mathf.Lerp(transform.position.x,aumX+casella5.transform.position.x,Time.deltaTime*velRot);
                float y = Mathf.Lerp(transform.position.y,aumY+casella5.position.y,Time.deltaTime*velRot);
                float z = transform.position.z;
                transform.position = new Vector3(x,y,z);
            }
            if (fase6) {
                float x = Mathf.Lerp(transform.position.x,aumX+casella6.transform.position.x,Time.deltaTime*velRot);
                float y = Mathf.Lerp(transform.position.y,aumY+casella6.position.y,Time.deltaTime*velRot);
                float z = transform.position.z;
                transform.position = new Vector3(x,y,z);
            }
            if (fase7) {
                float x = Mathf.Lerp(transform.position.x,aumX+casella7.transform.position.x,Time.deltaTime*velRot);
                float y = Mathf.Lerp(transform.position.y,aumY+casella7.position.y,Time.deltaTime*velRot);
                float z = transform.position.z;
                transform.position = new Vector3(x,y,z);
            }
            if (fase8) {
                float x = Mathf.Lerp(transform.position.x,aumX+casella8.transform.position.x,Time.deltaTime*velRot);
                float y = Mathf.Lerp(transform.position.y,aumY+casella8.position.y,Time.deltaTime*velRot);
                float z = transform.position.z;
                transform.position = new Vector3(x,y,z);
            }
        }
	}
}
