/*
 * Checks every frame whether the one running challenge has ended and, when it has, stores the
 * result in PlayerPrefs and closes the board. Awake picks the challenge. Unless debug is set, it
 * reads SfidaAttivata, switches on only that entry of sfida and takes that entry's first child as
 * griglia. Update reads that board's GrigliaDiGioco counters: punti, mosse, tempo, caselle and a
 * few flags. Start collects the objects tagged Bersaglio, and Update then runs only the block
 * whose number equals sfidaAttiva. Every ending does the same things: it sets haiPerso, stops
 * input and background colour changes on GrigliaDiGioco, and eases the camera background toward
 * coloreInizCam. Only a success writes 2 under "Sfida" plus the number, and the aggiunto latch
 * raises PartiteGiocate once per scene.
 */
using UnityEngine;

/// <summary>
/// Must sit on an object that also carries GestisciLerp, because Awake calls that component
/// directly. The scene also needs an active object named AudioSconfitta with an AudioSource, and
/// Camera.main must carry TemaScuro.
/// </summary>
public class AttivaSfida : MonoBehaviour {

	/// <summary>
	/// Challenge roots, ordered so that challenge n is at index n - 1. The first child of each root
	/// must be the board carrying GrigliaDiGioco and Sconfitta, because Awake takes child 0 as
	/// griglia.
	/// </summary>
	public GameObject[] sfida;
	/// <summary>
	/// Number of the running challenge, counted from 1. It comes from the inspector while debug is
	/// true and from PlayerPrefs otherwise. Every block in Update first compares it with its own
	/// number, so a value with no block makes Update do nothing.
	/// </summary>
	public int sfidaAttiva;
	/// <summary>
	/// Board whose GrigliaDiGioco fields drive every end test and whose Sconfitta component the
	/// later challenges switch on. Unless debug is true, Awake replaces it with the first child of
	/// the active root.
	/// </summary>
	public GameObject griglia;

	/// <summary>
	/// Every active GameObject in the scene at the moment Awake reaches that line, after the
	/// challenge roots have been switched.
	/// </summary>
	GameObject[] tutto;
	/// <summary>
	/// When true, Awake leaves the challenge roots as the scene has them and keeps the inspector
	/// values of sfidaAttiva and griglia instead of reading SfidaAttivata.
	/// </summary>
	public bool debug = true;

    public float attesaScambi;


    bool finito;
	bool cambiatoLerp;
	public float timerTornaAlleSfide;

	/// <summary>
	/// Colour the camera background is eased toward once a challenge ends. Awake chooses it from
	/// the TemaAttivato preference. When that preference is neither Chiaro nor Scuro, it keeps the
	/// default Color, whose four components are all zero.
	/// </summary>
	Color coloreInizCam;

	/// <summary>
	/// Latch read by challenges 6, 54 and 56. Each of those blocks sets it before this class writes
	/// haiPerso itself. A later frame can therefore tell a haiPerso raised elsewhere, which counts
	/// as success, from one raised by the move limit. Several later challenges also set it, but
	/// only those three blocks test it.
	/// </summary>
	bool singolo6;

	/// <summary>
	/// Found by name in Awake. Its AudioSource plays audioSconfittaClip in the success branches,
	/// and in challenge 32 on either outcome.
	/// </summary>
	GameObject audioSconfitta;
	public AudioClip audioSconfittaClip;

	/// <summary>
	/// Container whose children make up the pattern that the symbol challenges test. Awake
	/// overwrites it when griglia has a sibling named ContenitoreSelezionabili.
	/// </summary>
	public GameObject selezionabili;

    /// <summary>
    /// Set the first time an ending runs. PartiteGiocate, and in challenge 53 also Crediti, then
    /// grows by exactly one step per scene load, even though an ending block repeats every frame
    /// while its condition holds.
    /// </summary>
    bool aggiunto;

    /// <summary>
    /// Objects tagged Bersaglio at the time Start ran. The target challenges (36 to 45) read their
    /// tags every frame and rewrite them when the challenge ends.
    /// </summary>
    GameObject[] bersagli;

    /// <summary>
    /// Sets the theme colour, activates the requested challenge and resolves griglia and
    /// selezionabili. All of this must be in place before Update runs, because Update dereferences
    /// these fields on every frame without null checks.
    /// </summary>
    void Awake ()
    {
		// GameObject.Find only returns active objects, so AudioSconfitta must be active when this
		// runs. Otherwise audioSconfitta stays null and the first branch that plays the sound
		// fails on its GetComponent call.
		audioSconfitta = GameObject.Find("AudioSconfitta");
		// Each theme test reads the preference again. A stored value other than Chiaro or Scuro
		// matches neither branch, and the colour keeps its default.
		if(PlayerPrefs.GetString("TemaAttivato")== "Chiaro")
		{
			// coloreNormale on the camera's TemaScuro serves the Chiaro theme, and coloreScuro on
			// the next test serves the Scuro theme.
			coloreInizCam = Camera.main.GetComponent<TemaScuro>().coloreNormale;
		}
		if(PlayerPrefs.GetString("TemaAttivato")== "Scuro")
		{
			coloreInizCam = Camera.main.GetComponent<TemaScuro>().coloreScuro;
		}


        // In normal play every challenge root is switched off first, so exactly one is active
        // afterwards no matter how the scene was saved.
        if(!debug)
        {

            for (int d = 0; d< sfida.Length; d++)
            {
                sfida[d].SetActive(false);
            }

            // SfidaAttivata holds the 1-based challenge number and must lie between 1 and
            // sfida.Length. For example, a stored 7 activates sfida[6], and the next lines take
            // sfida[6]'s first child as griglia.
            sfidaAttiva = PlayerPrefs.GetInt("SfidaAttivata");
            // Indexes with the stored value directly. sfidaAttiva now holds the same number, so
            // both lines address the same root.
            sfida[PlayerPrefs.GetInt("SfidaAttivata") - 1].SetActive(true);
            // GetChild(0) takes the first child in sibling order. Reordering the children of a
            // challenge root would hand Update a different object as griglia.
            griglia = sfida[sfidaAttiva - 1].transform.GetChild(0).gameObject;
        }

        // FindObjectsOfType skips inactive objects. Because it runs after the switch above, the
        // only challenge objects it sees are those of the active challenge.
        tutto = FindObjectsOfType<GameObject>();

		// Challenge 6 starts with Sconfitta switched off, and its own ending block switches it
		// back on. Awake leaves Sconfitta alone for every other challenge.
		if(sfidaAttiva == 6)
		{
			griglia.GetComponent<Sconfitta>().enabled = false;
		}

        // GestisciLerp's Awake is called here by hand, after griglia and coloreInizCam have been
        // settled.
        GetComponent<GestisciLerp>().Awake();

		// Scans the children of griglia's parent, i.e. the active challenge root, for the
		// container. If several children share the name, the last one wins; if none does, the
		// inspector value stays.
		foreach (Transform tr in griglia.transform.parent.transform)
		{
			if(tr.name == "ContenitoreSelezionabili")
			{
				selezionabili = tr.gameObject;
			}
		}
    }

	/// <summary>
	/// Runs after every Awake, so the challenge activated there already has its objects active when
	/// the targets are gathered.
	/// </summary>
	void Start ()
	{
        // FindGameObjectsWithTag only returns active objects, and this array is taken once.
        // Objects tagged Bersaglio later are not added. An empty result leaves the all-targets
        // tests of challenges 36 to 38 false for good.
        bersagli = GameObject.FindGameObjectsWithTag("Bersaglio");
	}

    // Update is called once per frame
    void Update () {

        //Guadagna 50$ in 25 secondi
        if (sfidaAttiva == 1)
        {
            // Ends on whichever comes first: tempo reaching 25 or punti reaching 50. Only punti at
            // 50 or more counts as success. For example, tempo 25 with punti 42 closes the board
            // without writing Sfida1. The test reads live counters, so the block runs again every
            // frame for as long as either value stays past its limit.
            if(griglia.GetComponent<GrigliaDiGioco>().tempo >= 25 || griglia.GetComponent<GrigliaDiGioco>().punti >= 50)
            {
                // Color.Lerp with t = Time.deltaTime moves the background by that fraction of the
                // remaining gap each frame. At 60 frames per second, t is about 0.017, so each
                // frame closes roughly 1.7 percent of the gap. The colour only nears coloreInizCam
                // because the block keeps running on later frames.
                Camera.main.backgroundColor =Color.Lerp(Camera.main.backgroundColor, coloreInizCam , Time.deltaTime * 1);
                // haiPerso and accettaInput are written on every ending, successful or not, and
                // nothing in this class sets them back.
                griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
                griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
				// abilitaColorSfondo is cleared on every ending too, while this class fades the
				// camera colour itself.
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
                // aggiunto confines the PartiteGiocate increment to the first frame of the ending;
                // later frames of the same ending skip it.
                if (!aggiunto)
                {
                    // Read-modify-write on PartiteGiocate. A missing key reads as 0 with GetInt,
                    // so the first finished game stores 1.
                    PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
                    aggiunto = true;
                }
				if (griglia.GetComponent<GrigliaDiGioco>().punti >= 50)
				{
					// The key is built by string concatenation, so challenge 1 writes Sfida1.
					// Every challenge stores 2 on success, and it is written again on each frame
					// this branch runs.
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
					// The isPlaying test keeps the clip from restarting on top of itself while the
					// ending repeats. Once the clip has finished, a later frame of the same ending
					// starts it again.
					if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
					{
						audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
						audioSconfitta.GetComponent<AudioSource>().Play();
					}
				}
            }
        }

        //Arriva a 28 mosse con al massimo 30$
        if (sfidaAttiva == 2)
		{
			// Ends at the 28th move. Success needs punti of 30 or less at that moment: mosse 28
			// with punti 30 stores Sfida2, while punti 31 ends the challenge without it. Points
			// alone never end this challenge early.
			if (griglia.GetComponent<GrigliaDiGioco>().mosse >= 28)
            {
				if(griglia.GetComponent<GrigliaDiGioco>().punti <= 30)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
					if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
                    {
                        audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
                        audioSconfitta.GetComponent<AudioSource>().Play();
                    }
				}
                griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
                if (!aggiunto)
                {
                    PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
                    aggiunto = true;
                }
                Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
                griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}
        //Guadagna 20 in 15 mosse
		if (sfidaAttiva == 3)
		{
			// Ends at 15 moves or 20 points. Success is judged on punti alone, so a frame where
			// both limits are reached together still counts as success.
			if (griglia.GetComponent<GrigliaDiGioco>().mosse >= 15 || griglia.GetComponent<GrigliaDiGioco>().punti >= 20)
            {
				if(griglia.GetComponent<GrigliaDiGioco>().punti >= 20)
				{
					if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
					{
						audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
						audioSconfitta.GetComponent<AudioSource>().Play();
					}
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
					// A success here also clears challenges 6 to 9. Each key changes only when it
					// holds 1, so an entry already at 0, or already completed with 2, is left as
					// it is.
					if (PlayerPrefs.GetInt("Sfida6") == 1)
					{
						PlayerPrefs.SetInt("Sfida6", 0);
					}
					if (PlayerPrefs.GetInt("Sfida7") == 1)
					{
						PlayerPrefs.SetInt("Sfida7", 0);
					}
					if (PlayerPrefs.GetInt("Sfida8") == 1)
					{
						PlayerPrefs.SetInt("Sfida8", 0);
					}
					if (PlayerPrefs.GetInt("Sfida9") == 1)
					{
						PlayerPrefs.SetInt("Sfida9", 0);
					}
				}
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
                Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
                griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
                if (!aggiunto)
                {
                    PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
                    aggiunto = true;
                }
                griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
            }
        }
        //Ottieni 200$
        if (sfidaAttiva == 4)
		{
			// This block only runs once punti reaches 200, and then it always records success;
			// there is no failing path for this challenge in this class.
			if (griglia.GetComponent<GrigliaDiGioco>().punti >= 200 || griglia.GetComponent<GrigliaDiGioco>().punti >= 200)
            {
                if (!aggiunto)
                {
                    PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
                    aggiunto = true;
                }
                if (griglia.GetComponent<GrigliaDiGioco>().punti >= 200)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
					if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
					{
						audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
						audioSconfitta.GetComponent<AudioSource>().Play();
					}
				}
                griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
                Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
                griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}
        //Ottieni 30$ in 15 mosse oppure muori
        if (sfidaAttiva == 5)
		{
			// Ends at 30 points or at the 15th move, and only the points record success. A frame
			// where both are reached counts as success.
			if (griglia.GetComponent<GrigliaDiGioco>().punti >= 30 || griglia.GetComponent<GrigliaDiGioco>().mosse >= 15)
            {
				if(griglia.GetComponent<GrigliaDiGioco>().punti >= 30)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
					if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
					{
						audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
						audioSconfitta.GetComponent<AudioSource>().Play();
					}
				}
                if (!aggiunto)
                {
                    PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
                    aggiunto = true;
                }
                griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
                Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
                griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}
        //Colora 15 caselle ma non stare stordito
        if (sfidaAttiva == 6)
		{
			// Ends when mosse reaches 15 or when haiPerso is already true. haiPerso can be raised
			// by code outside this class before the move limit.
			if((griglia.GetComponent<GrigliaDiGioco>().mosse >= 15) || griglia.GetComponent<GrigliaDiGioco>().haiPerso)
			{
				// Success means haiPerso turned true before this class wrote it. Trace: at 15
				// moves with haiPerso false, this test fails, singolo6 becomes true and then
				// haiPerso is set. On the next frame haiPerso && !singolo6 is false, so no success
				// is stored. If haiPerso was already true on entry, success is stored once and
				// singolo6 blocks any repeat.
				if(griglia.GetComponent<GrigliaDiGioco>().haiPerso && !singolo6)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
					singolo6 = true;
					if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
					{
						audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
						audioSconfitta.GetComponent<AudioSource>().Play();
					}
				}
				// Set on both paths before haiPerso is written. This ordering is what makes the
				// test above ignore this class's own write to haiPerso.
				singolo6 = true;
				// Switches back on the Sconfitta component that Awake disabled for this challenge.
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
                {
                    PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
                    aggiunto = true;
                }
                Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}
        //Cancella 6 righe
        if (sfidaAttiva == 7 && griglia.GetComponent<GrigliaDiGioco>().colRigCancellate >= 6)
		{
			// The outer test already guarantees six or more cleared rows or columns, so every run
			// of this block is a success. It repeats every frame while colRigCancellate stays at 6
			// or more.
			if (griglia.GetComponent<GrigliaDiGioco>().colRigCancellate >= 6)
			{
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
                {
                    audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
                    audioSconfitta.GetComponent<AudioSource>().Play();
                }
			}
			// From challenge 6 onward, every ending also switches Sconfitta on. Challenges 1 to 5
			// leave that component as the scene set it.
			griglia.GetComponent<Sconfitta>().enabled = true;
			griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
			if (!aggiunto)
            {
                PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
                aggiunto = true;
            }
            Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
			griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
            griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
        }
		//Ottieni 300$ in 60 secondi
		if (sfidaAttiva == 8)
		{
			// Ends at tempo 60 or punti 300. Success needs punti of 300 or more, even when the
			// time limit was reached in the same frame.
			if (griglia.GetComponent<GrigliaDiGioco>().tempo >= 60  || griglia.GetComponent<GrigliaDiGioco>().punti >= 300)
            {
				if(griglia.GetComponent<GrigliaDiGioco>().punti >= 300)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
					if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
					{
						audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
						audioSconfitta.GetComponent<AudioSource>().Play();
					}
				}
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
                {
                    PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
                    aggiunto = true;
                }
                Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
                griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
            }
		}
        //raggiungi 100 in ricompensa
        if (sfidaAttiva == 9 && griglia.GetComponent<GrigliaDiGioco>().punti >= 100)
		{
			// Always true inside this block. A success stores Sfida9 and moves challenges 10 to 14
			// from 1 to 0, skipping any key that does not hold 1.
			if (griglia.GetComponent<GrigliaDiGioco>().punti >= 100)
            {
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				if (PlayerPrefs.GetInt("Sfida10") == 1)
				{
					PlayerPrefs.SetInt("Sfida10", 0);
				}
				if (PlayerPrefs.GetInt("Sfida11") == 1)
				{
					PlayerPrefs.SetInt("Sfida11", 0);
				}
				if (PlayerPrefs.GetInt("Sfida12") == 1)
				{
					PlayerPrefs.SetInt("Sfida12", 0);
				}
				if (PlayerPrefs.GetInt("Sfida13") == 1)
				{
					PlayerPrefs.SetInt("Sfida13", 0);
				}
				if (PlayerPrefs.GetInt("Sfida14") == 1)
				{
					PlayerPrefs.SetInt("Sfida14", 0);
				}

				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
			}
			
			griglia.GetComponent<Sconfitta>().enabled = true;
			griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
			if (!aggiunto)
            {
                PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
                aggiunto = true;
            }
            Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
			griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
            griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
        }
		//Vai in negativo
		if (sfidaAttiva == 10 && griglia.GetComponent<GrigliaDiGioco>().punti < 0)
		{
			// Succeeds as soon as punti drops below zero, for example to -1; a score of exactly 0
			// keeps the challenge running.
			if(griglia.GetComponent<GrigliaDiGioco>().punti < 0)
			{
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
			}

			griglia.GetComponent<Sconfitta>().enabled = true;
			griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
			if (!aggiunto)
            {
                PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
                aggiunto = true;
            }
            Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
			griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
            griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
        }
		//Raggiungi un moltiplicatore di oltre 512
		if (sfidaAttiva == 11 && griglia.GetComponent<GrigliaDiGioco>().moltiplicatore > 512)
		{
			// The comparison is strict, so a moltiplicatore of exactly 512 keeps the challenge
			// running and anything above it succeeds.
			if(griglia.GetComponent<GrigliaDiGioco>().moltiplicatore > 512)
			{
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
			}

			griglia.GetComponent<Sconfitta>().enabled = true;
			griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
			if (!aggiunto)
            {
                PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
                aggiunto = true;
            }
            Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
			griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
            griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
        }
        //Guadagna più di 1000$ in 2 minuti
        if (sfidaAttiva == 12)
		{
			// Both limits are strict. tempo must pass 120 and punti must pass 1000: punti 1000 at
			// tempo 121 ends without success, while 1001 at any time before that succeeds.
			if (griglia.GetComponent<GrigliaDiGioco>().tempo > 120 || griglia.GetComponent<GrigliaDiGioco>().punti > 1000)
            {
				if(griglia.GetComponent<GrigliaDiGioco>().punti > 1000)
				{
					if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
					{
						audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
						audioSconfitta.GetComponent<AudioSource>().Play();
					}
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				}
                
                griglia.GetComponent<Sconfitta>().enabled = true;
                griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
                if (!aggiunto)
                {
                    PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
                    aggiunto = true;
                }
                Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
                griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		//Colora più di 49 caselle
		if (sfidaAttiva == 13 && griglia.GetComponent<GrigliaDiGioco>().caselle > 49)
		{
			// caselle above 49, i.e. 50 or more, records success. The block runs only when that
			// holds, so there is no failing path.
			if(griglia.GetComponent<GrigliaDiGioco>().caselle > 49)
			{
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
			}
			griglia.GetComponent<Sconfitta>().enabled = true;
			griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
			if (!aggiunto)
            {
                PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
                aggiunto = true;
            }
            Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
			griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
			griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
		}

		//Termina 250 mosse

		if (sfidaAttiva == 14 && griglia.GetComponent<GrigliaDiGioco>().mosse >= 250)
		{
			
				// This block is reached only with 250 or more moves, so every run is a success.
				// Sfida14 is stored first, and the only unlock step is Sfida15 moving from 1 to 0.
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				if (PlayerPrefs.GetInt("Sfida15") == 1)
				{
					PlayerPrefs.SetInt("Sfida15", 0);
				}
				

			
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
			    if (!aggiunto)
                {
                    PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
                    aggiunto = true;
                }
                Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
			    griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;

			    if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}

		}
		

		//Guadagna 1 mln

		if (sfidaAttiva == 15 && griglia.GetComponent<GrigliaDiGioco>().punti >= 1000000)
		{
			
				// Reached only with one million points or more, so every run of this block records
				// success.
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				if (PlayerPrefs.GetInt("Sfida15") == 1)
				{
					PlayerPrefs.SetInt("Sfida15", 0);
				}
				

			
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
			    if (!aggiunto)
                {
                    PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
                    aggiunto = true;
                }
                Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
			    griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
				

			    if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
			griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
		}

		//Progetta il simbolo " O "

		if (sfidaAttiva == 16)
		{
			
				
				// Pattern test shared by the symbol challenges. ciSono ends true only if every
				// child of selezionabili has its Renderer disabled and a tag other than Possibile.
				// The first child that fails sets it false and stops the loop: with three children
				// where the second is still rendered, the result is false. An empty container also
				// leaves it false, so the challenge never ends.
				bool ciSono = false;
			// Every child of the container needs a Renderer component, because the test reads its
			// enabled flag directly.
			foreach (Transform ele in selezionabili.transform)
			{
				if (!ele.GetComponent<Renderer>().enabled && ele.tag != "Possibile")
				{
					ciSono = true;
				}
				else
				{
					ciSono = false;
					break;
				}
			}

			// The symbol challenges have no failing branch here. The block runs only when the
			// pattern is complete, and it always records success.
			if(ciSono)
			{
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;


				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		//Progetta il simbolo " c " di ceppo

		if (sfidaAttiva == 17)
		{
			// Same all-children test as challenge 16. Which pattern counts depends only on which
			// children selezionabili holds and how their Renderer state and tag change during
			// play.
			bool ciSono = false;
			foreach (Transform ele in selezionabili.transform)
			{
				if(!ele.GetComponent<Renderer>().enabled && ele.tag != "Possibile")
				{
					ciSono = true;
				}
				else
				{
					ciSono = false;
					break;
				}
			}

			if (ciSono)
			{
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;


				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		//Progetta il simbolo " f "

		if (sfidaAttiva == 18)
		{
			
				// Same pattern test. A success writes Sfida18 and unlocks nothing.
				bool ciSono = false;
			foreach (Transform ele in selezionabili.transform)
			{
				if (!ele.GetComponent<Renderer>().enabled && ele.tag != "Possibile")
				{
					ciSono = true;

				}
				else
				{
					ciSono = false;
					break;
				}
			}

			if(ciSono)
			{
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;


				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		//Progetta il simbolo " £ "

		if (sfidaAttiva == 19)
		{
			// Same pattern test as the other symbol challenges.
			bool ciSono = false;
			foreach (Transform ele in selezionabili.transform)
			{
				if (!ele.GetComponent<Renderer>().enabled && ele.tag != "Possibile")
				{
					ciSono = true;
				}
				else
				{
					ciSono = false;
					break;
				}
			}

			if (ciSono)
			{
				// A success here also moves Sfida20 from 1 to 0, leaving the key untouched if it
				// holds anything else.
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				if(PlayerPrefs.GetInt("Sfida20") == 1)
				{
					PlayerPrefs.SetInt("Sfida20", 0);
				}
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;


				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		// Same pattern test as the symbol challenges, with more unlocks on success than any of
		// them.
		if (sfidaAttiva == 20)
		{

		    bool ciSono = false;
			foreach (Transform ele in selezionabili.transform)
			{
				if (!ele.GetComponent<Renderer>().enabled && ele.tag != "Possibile")
				{
					ciSono = true;
				}
				else
				{
					ciSono = false;
					break;
				}
			}

			if (ciSono)
			{
				// Sfida21 is cleared unconditionally, but Sfida22 to Sfida24 only while the
				// Aggiornamento1 preference equals 1. With that key absent or holding any other
				// value, only Sfida21 can change.
				if(PlayerPrefs.GetInt("Sfida21") == 1)
				{
					PlayerPrefs.SetInt("Sfida21", 0);
				}
				if(PlayerPrefs.GetInt("Aggiornamento1") == 1)
				{
					if (PlayerPrefs.GetInt("Sfida22") == 1)
					{
						PlayerPrefs.SetInt("Sfida22", 0);
					}
					if (PlayerPrefs.GetInt("Sfida23") == 1)
					{
						PlayerPrefs.SetInt("Sfida23", 0);
					}
					if (PlayerPrefs.GetInt("Sfida24") == 1)
					{
						PlayerPrefs.SetInt("Sfida24", 0);
					}
				}
				// The success key is written after the unlocks. Every key involved is different,
				// so the order makes no difference to what is stored.
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;


				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		//Progetta il simbolo " ù "

		if (sfidaAttiva == 21)
		{
			
				// Same all-children pattern test. A success writes Sfida21 only.
				bool ciSono = false;
			foreach (Transform ele in selezionabili.transform)
			{
				if (!ele.GetComponent<Renderer>().enabled && ele.tag != "Possibile")
				{
					ciSono = true;

				}
				else
				{
					ciSono = false;
					break;
				}
			}

			if(ciSono)
			{
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;


				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		//Progetta il simbolo " é "

		if (sfidaAttiva == 22)
		{
			// Same pattern test. A success writes Sfida22 only.
			bool ciSono = false;
			foreach (Transform ele in selezionabili.transform)
			{
				if (!ele.GetComponent<Renderer>().enabled && ele.tag != "Possibile")
				{
					ciSono = true;
				}
				else
				{
					ciSono = false;
					break;
				}
			}

			if (ciSono)
			{
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;


				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		//Progetta il simbolo " è "

		if (sfidaAttiva == 23)
		{
			
				// Same pattern test. A success writes Sfida23 only.
				bool ciSono = false;
			foreach (Transform ele in selezionabili.transform)
			{
				if (!ele.GetComponent<Renderer>().enabled && ele.tag != "Possibile")
				{
					ciSono = true;
				}
				else
				{
					ciSono = false;
					break;
				}
			}

			if(ciSono)
			{
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;


				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}
		//Fai 40 mosse
		if (sfidaAttiva == 24 && griglia.GetComponent<GrigliaDiGioco>().mosse > 39)
		{
			{
				// Reached once mosse passes 39, i.e. on the 40th move. Every run is a success and
				// moves Sfida25 from 1 to 0.
				if(PlayerPrefs.GetInt("Sfida25") == 1)
				{
					PlayerPrefs.SetInt("Sfida25", 0);
				}
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;


				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}
		//Guadagna 70
		if (sfidaAttiva == 25 && griglia.GetComponent<GrigliaDiGioco>().punti > 69)
		{
			{
				// Runs once punti passes 69 (70 or more) and always records success. The extra
				// brace pair only groups the statements.
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;


				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		//Guadagna 18 in meno di 10 mosse oppure muori
		if (sfidaAttiva == 26)
		{
			// Ends on more than 17 points or more than 9 moves, so the tenth move ends it.
			// Eighteen points scored on that same tenth move still count as success, because the
			// inner test checks punti only.
			if (griglia.GetComponent<GrigliaDiGioco>().punti > 17 || griglia.GetComponent<GrigliaDiGioco>().mosse > 9)
            {
				if(griglia.GetComponent<GrigliaDiGioco>().punti > 17)
				{
					
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
					
					if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
					{
						audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
						audioSconfitta.GetComponent<AudioSource>().Play();
					}
				}
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
                {
                    PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
                    aggiunto = true;
                }
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
                griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
            }
		}

		//Ottieni almeno 40 punti in al massimo 5 mosse

		if (sfidaAttiva == 27)
		{
			// punti above 39 succeeds, and mosse above 5 ends the challenge. So 40 points must
			// come within five moves, or on the sixth move itself, because both values are read in
			// the same frame.
			if (griglia.GetComponent<GrigliaDiGioco>().punti > 39 || griglia.GetComponent<GrigliaDiGioco>().mosse > 5)
            {
				if(griglia.GetComponent<GrigliaDiGioco>().punti > 39)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);

					if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
					{
						audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
						audioSconfitta.GetComponent<AudioSource>().Play();
					}
				}
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
                {
                    PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
                    aggiunto = true;
                }
                Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
                griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
            }
		}

		//Guadagna almeno 13 punti in al massimo 4 mosse
		if (sfidaAttiva == 28)
		{
			// Same shape as the previous challenge with 13 points and a four-move limit. The fifth
			// move ends it unless that move lifted punti above 12.
			if (griglia.GetComponent<GrigliaDiGioco>().punti > 12 || griglia.GetComponent<GrigliaDiGioco>().mosse > 4)
			{
				if (griglia.GetComponent<GrigliaDiGioco>().punti > 12)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
					if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
					{
						audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
						audioSconfitta.GetComponent<AudioSource>().Play();
					}
				}
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		//Guadagna almeno 1200 punti in 20 mosse
		if (sfidaAttiva == 29)
		{
			// 1200 points or more succeeds. The 20th move ends the challenge if that score has not
			// been reached.
			if (griglia.GetComponent<GrigliaDiGioco>().punti > 1199 || griglia.GetComponent<GrigliaDiGioco>().mosse > 19)
            {
				if(griglia.GetComponent<GrigliaDiGioco>().punti > 1199)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
					if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
					{
						audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
						audioSconfitta.GetComponent<AudioSource>().Play();
					}
				}
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
                {
                    PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
                    aggiunto = true;
                }
                Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
                griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
            }
		}

		//Cancella almeno 3 righe/colonne

		if (sfidaAttiva == 30 && griglia.GetComponent<GrigliaDiGioco>().colRigCancellate > 2)
		{
			// Three or more cleared rows or columns. Every run of this block is a success.
			if(griglia.GetComponent<GrigliaDiGioco>().colRigCancellate > 2)
			{
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
			}
			griglia.GetComponent<Sconfitta>().enabled = true;
			griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
			if (!aggiunto)
            {
                PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
                aggiunto = true;
            }
            Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
			griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
            griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
        }

		//Cancella una fila/colonna in meno di 10 mosse oppure muori

		if (sfidaAttiva == 31)
		{
			// The first cleared row or column succeeds. The tenth move ends the challenge if none
			// has been cleared.
			if (griglia.GetComponent<GrigliaDiGioco>().colRigCancellate > 0 || griglia.GetComponent<GrigliaDiGioco>().mosse > 9)
            {
				if(griglia.GetComponent<GrigliaDiGioco>().colRigCancellate > 0)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
					if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
					{
						audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
						audioSconfitta.GetComponent<AudioSource>().Play();
					}
				}
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
                {
                    PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
                    aggiunto = true;
                }
                Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
                griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
            }
		}

		//Progetta il simbolo "_|_"

		if (sfidaAttiva == 32)
		{
			bool ciSono = false;
			foreach (Transform ele in selezionabili.transform)
			{
				if (!ele.GetComponent<Renderer>().enabled && ele.tag != "Possibile")
				{
					ciSono = true;

				}
				else
				{
					ciSono = false;
					break;
				}
			}
			// Adds a move limit to the pattern test: the 20th move ends the challenge even without
			// the symbol. Unlike the other symbol challenges, the sound further down plays on both
			// outcomes.
			if (ciSono || griglia.GetComponent<GrigliaDiGioco>().mosse > 19)
			{
				if (ciSono)
				{
					// Only a complete pattern unlocks: Sfida33 to Sfida35 each move from 1 to 0
					// before Sfida32 is stored.
					if (PlayerPrefs.GetInt("Sfida33") == 1)
					{
						PlayerPrefs.SetInt("Sfida33", 0);
					}
					if (PlayerPrefs.GetInt("Sfida34") == 1)
					{
						PlayerPrefs.SetInt("Sfida34", 0);
					}
					if (PlayerPrefs.GetInt("Sfida35") == 1)
					{
						PlayerPrefs.SetInt("Sfida35", 0);
					}
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				}
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;


				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		//Fai 150 mosse
		if (sfidaAttiva == 33)
		{
			// Ends only once mosse passes 149, i.e. on the 150th move, and every such ending is a
			// success.
			if (griglia.GetComponent<GrigliaDiGioco>().mosse > 149 || griglia.GetComponent<GrigliaDiGioco>().mosse > 149)
            {
				if(griglia.GetComponent<GrigliaDiGioco>().mosse > 149)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
					if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
					{
						audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
						audioSconfitta.GetComponent<AudioSource>().Play();
					}
				}
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
                {
                    PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
                    aggiunto = true;
                }
                Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
                griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
            }
		}

		if (sfidaAttiva == 34)
		{
			// Succeeds when GrigliaDiGioco reports cancellataRigaColInx. The 40th move ends the
			// challenge without that flag.
			if (griglia.GetComponent<GrigliaDiGioco>().cancellataRigaColInx || griglia.GetComponent<GrigliaDiGioco>().mosse > 39)
            {
				if(griglia.GetComponent<GrigliaDiGioco>().cancellataRigaColInx)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
					if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
					{
						audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
						audioSconfitta.GetComponent<AudioSource>().Play();
					}
				}
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
                {
                    PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
                    aggiunto = true;
                }
                Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
                griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
            }
		}
		//Guadagna 2m di cr
		if (sfidaAttiva == 35 && griglia.GetComponent<GrigliaDiGioco>().punti >= 2000000)
		{
			// Two million points or more. Every run of this block is a success.
			if (griglia.GetComponent<GrigliaDiGioco>().punti >= 2000000)
			{
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
			}
			griglia.GetComponent<Sconfitta>().enabled = true;
			griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
			if (!aggiunto)
			{
				PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
				aggiunto = true;
			}
			Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
			griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
			griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
		}

		//Colpisci tutti i bersagli
		if (sfidaAttiva == 36)
		{
			// All-targets test. finisciSfida3 ends true only when every entry of bersagli is
			// tagged Hittato; the first other tag sets it false and stops the loop. With no
			// targets it stays false, and this challenge never ends here.
			bool finisciSfida3= false;
			for(int i = 0; i < bersagli.Length; i++)
            {
                if(bersagli[i].tag == "Hittato")
                {
					finisciSfida3= true;
                }
                else
                {
					finisciSfida3= false;
                    break;
                }
            }
			if(finisciSfida3)
			{
				if (finisciSfida3)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				}
				// After this loop no target carries Hittato, so the all-targets test can only pass
				// again if the tags are set back. The ending steps below therefore run on this
				// frame, and on later ones only if that happens.
				for (int i = 0; i < bersagli.Length; i++)
				{
					bersagli[i].tag = "DiminuisciBersaglio";
				}
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;

				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}


		//Colpisci 9 bersagli 
		if (sfidaAttiva == 37)
		{
			// Same as challenge 36: success needs every gathered target tagged Hittato, and
			// nothing else ends the challenge.
			bool finisciSfida3 = false;
			for (int i = 0; i < bersagli.Length; i++)
			{
				if (bersagli[i].tag == "Hittato")
				{
					finisciSfida3 = true;
				}
				else
				{
					finisciSfida3 = false;
					break;
				}
			}
			if (finisciSfida3)
			{
				if (finisciSfida3)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				}
				for (int i = 0; i < bersagli.Length; i++)
				{
					bersagli[i].tag = "DiminuisciBersaglio";
				}
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;


				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		//Colpisci 9 bersagli 
		if (sfidaAttiva == 38)
		{
			bool finisciSfida3 = false;
			for (int i = 0; i < bersagli.Length; i++)
			{
				if (bersagli[i].tag == "Hittato")
				{
					finisciSfida3 = true;
				}
				else
				{
					finisciSfida3 = false;
					break;
				}
			}
			// Adds a limit at tempo 45. When the limit comes first, the targets are still retagged
			// and the board closes, but Sfida38 is not written.
			if (finisciSfida3 || griglia.GetComponent<GrigliaDiGioco>().tempo >= 45)
			{
				if (finisciSfida3)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				}
				for (int i = 0; i < bersagli.Length; i++)
				{
					bersagli[i].tag = "DiminuisciBersaglio";
				}
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;


				// The sound also depends on finisciSfida3 here, so an ending on the time limit is
				// silent.
				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying && finisciSfida3)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		//Colpisci un bersaglio prima di arrivare a 10 punti
		if (sfidaAttiva == 39)
		{
			bool finisciSfida3 = false;
			int iDiscesa = 0;
			// This loop does not stop early: iDiscesa counts every target tagged Hittato, so two
			// hit out of five gives 2. finisciSfida3 ends as the state of the last target only.
			for (int i = 0; i < bersagli.Length; i++)
			{
				if (bersagli[i].tag == "Hittato")
				{
					finisciSfida3 = true;
					iDiscesa++;
				}
				else
				{
					finisciSfida3 = false;
				}
			}

			// Any single hit succeeds, and reaching 10 points first ends the challenge without
			// success. A hit and 10 points in the same frame count as success.
			if (iDiscesa > 0 || griglia.GetComponent<GrigliaDiGioco>().punti >= 10)
			{
				if (iDiscesa > 0)
				{
					// A success also moves Sfida40 to Sfida42 from 1 to 0 before storing Sfida39.
					if (PlayerPrefs.GetInt("Sfida40") == 1)
					{
						PlayerPrefs.SetInt("Sfida40", 0);
					}
					if (PlayerPrefs.GetInt("Sfida41") == 1)
					{
						PlayerPrefs.SetInt("Sfida41", 0);
					}
					if (PlayerPrefs.GetInt("Sfida42") == 1)
					{
						PlayerPrefs.SetInt("Sfida42", 0);
					}
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				}
				for (int i = 0; i < bersagli.Length; i++)
				{
					bersagli[i].tag = "DiminuisciBersaglio";
				}
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;


				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying && iDiscesa > 0)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		//Colpisci 10 bersagli
		if (sfidaAttiva == 40)
		{
			bool finisciSfida3 = false;
			bool gnom = false;
			int iDiscesa = 0;
			// Counts the targets tagged Hittato and also notes whether any of them is on layer 8.
			for (int i = 0; i < bersagli.Length; i++)
			{
				if (bersagli[i].tag == "Hittato")
				{
					if(bersagli[i].layer == 8)
                    {
						gnom = true;
						Debug.Log(bersagli[i].name);
						Time.timeScale = 0f;
                    }
					finisciSfida3 = true;
					iDiscesa++;
				}
				else
				{
					finisciSfida3 = false;
				}
			}

			// Ten or more hit targets succeed. A hit target on layer 8 ends the challenge without
			// success, unless the count also reached ten in that frame.
			if (iDiscesa > 9 || gnom)
			{
				if (iDiscesa > 9)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				}
				for (int i = 0; i < bersagli.Length; i++)
				{
					bersagli[i].tag = "DiminuisciBersaglio";
				}
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;


				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying && iDiscesa > 9)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		//Guadagna almeno 500
		if (sfidaAttiva == 41)
		{
			bool finisciSfida3 = false;
			bool gnom = false;
			int iDiscesa = 0;
			// Same scan as challenge 40, without the extra steps it takes for layer 8.
			for (int i = 0; i < bersagli.Length; i++)
			{
				if (bersagli[i].tag == "Hittato")
				{
					if (bersagli[i].layer == 8)
					{
						gnom = true;
					}
					finisciSfida3 = true;
					iDiscesa++;
				}
				else
				{
					finisciSfida3 = false;
				}
			}

			// Success is judged on punti above 499. A hit target on layer 8 ends the challenge
			// without success unless the score is also past 499.
			if (griglia.GetComponent<GrigliaDiGioco>().punti > 499 || gnom)
			{
				if (griglia.GetComponent<GrigliaDiGioco>().punti > 499)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				}
				for (int i = 0; i < bersagli.Length; i++)
				{
					bersagli[i].tag = "DiminuisciBersaglio";
				}
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;


				// The sound plays only on success, checked again against punti.
				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying && griglia.GetComponent<GrigliaDiGioco>().punti > 499)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		//Fai 100 mosse
		if (sfidaAttiva == 42)
		{
			bool finisciSfida3 = false;
			bool gnom = false;
			int iDiscesa = 0;
			for (int i = 0; i < bersagli.Length; i++)
			{
				if (bersagli[i].tag == "Hittato")
				{
					if (bersagli[i].layer == 8)
					{
						gnom = true;
					}
					finisciSfida3 = true;
					iDiscesa++;
				}
				else
				{
					finisciSfida3 = false;
				}
			}

			// 100 or more moves succeed and clear Sfida43 to Sfida45 from 1 to 0. A hit target on
			// layer 8 ends the challenge first otherwise.
			if (griglia.GetComponent<GrigliaDiGioco>().mosse > 99 || gnom)
			{
				if (griglia.GetComponent<GrigliaDiGioco>().mosse > 99)
				{
					if (PlayerPrefs.GetInt("Sfida43") == 1)
					{
						PlayerPrefs.SetInt("Sfida43", 0);
					}
					if (PlayerPrefs.GetInt("Sfida44") == 1)
					{
						PlayerPrefs.SetInt("Sfida44", 0);
					}
					if (PlayerPrefs.GetInt("Sfida45") == 1)
					{
						PlayerPrefs.SetInt("Sfida45", 0);
					}
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				}
				for (int i = 0; i < bersagli.Length; i++)
				{
					bersagli[i].tag = "DiminuisciBersaglio";
				}
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;


				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying && griglia.GetComponent<GrigliaDiGioco>().mosse > 99)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		//Completa una colonna
		if (sfidaAttiva == 43)
		{
			bool finisciSfida3 = false;
			bool gnom = false;
			int iDiscesa = 0;
			for (int i = 0; i < bersagli.Length; i++)
			{
				if (bersagli[i].tag == "Hittato")
				{
					if (bersagli[i].layer == 8)
					{
						gnom = true;
					}
					finisciSfida3 = true;
					iDiscesa++;
				}
				else
				{
					finisciSfida3 = false;
				}
			}
			// The same selezionabili pattern test as the symbol challenges. A complete pattern
			// succeeds, and a layer-8 hit ends the challenge without success.
			bool ciSono = false;
			foreach (Transform ele in selezionabili.transform)
			{
				if (!ele.GetComponent<Renderer>().enabled && ele.tag != "Possibile")
				{
					ciSono = true;
				}
				else
				{
					ciSono = false;
					break;
				}
			}
			if (ciSono || gnom)
			{
				if (ciSono)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				}
				for (int i = 0; i < bersagli.Length; i++)
				{
					bersagli[i].tag = "DiminuisciBersaglio";
				}
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;


				// The sound depends on ciSono, so an ending caused by the layer-8 hit alone is
				// silent.
				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying && ciSono)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		if (sfidaAttiva == 44)
		{
			bool finisciSfida3 = false;
			bool gnom = false;
			bool fatoPazzo = false;
			int iDiscesa = 0;
			for (int i = 0; i < bersagli.Length; i++)
			{
				if (bersagli[i].tag == "Hittato")
				{
					// A hit target on layer 10 gives success, and one on layer 8 ends the
					// challenge without it. The scan checks every target, so both flags can be set
					// in the same frame.
					if(bersagli[i].layer == 10)
                    {
						fatoPazzo = true;
                    }
					if (bersagli[i].layer == 8)
					{
						gnom = true;
					}
					finisciSfida3 = true;
					iDiscesa++;
				}
				else
				{
					finisciSfida3 = false;
				}
			}

			// If both kinds are hit by the same frame, fatoPazzo decides and success is recorded.
			if (fatoPazzo || gnom)
			{
				if (fatoPazzo)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				}
				for (int i = 0; i < bersagli.Length; i++)
				{
					bersagli[i].tag = "DiminuisciBersaglio";
				}
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;


				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying && fatoPazzo)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		//Fai 3m di cr
		if (sfidaAttiva == 45)
		{
			bool finisciSfida3 = false;
			bool gnom = false;
			int iDiscesa = 0;
			for (int i = 0; i < bersagli.Length; i++)
			{
				if (bersagli[i].tag == "Hittato")
				{
					if (bersagli[i].layer == 8)
					{
						gnom = true;
					}
					finisciSfida3 = true;
					iDiscesa++;
				}
				else
				{
					finisciSfida3 = false;
				}
			}
			

			// Strictly above 3,000,000 points, so exactly 3,000,000 is not enough. A layer-8 hit
			// ends the challenge without success.
			if (griglia.GetComponent<GrigliaDiGioco>().punti > 3000000 || gnom)
			{
				if (griglia.GetComponent<GrigliaDiGioco>().punti > 3000000)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				}
				for (int i = 0; i < bersagli.Length; i++)
				{
					bersagli[i].tag = "DiminuisciBersaglio";
				}
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;


				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying && griglia.GetComponent<GrigliaDiGioco>().punti > 3000000)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		//Ottieni 100$ 
		if (sfidaAttiva == 46 && griglia.GetComponent<GrigliaDiGioco>().punti >= 100)
		{
			// 100 points or more. Every run of this block is a success.
			if (griglia.GetComponent<GrigliaDiGioco>().punti >= 100)
			{
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
			}
			griglia.GetComponent<Sconfitta>().enabled = true;
			griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
			if (!aggiunto)
			{
				PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
				aggiunto = true;
			}
			Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
			griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
			griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
		}

		//Cambia il tema di gioco 10 volte
		if (sfidaAttiva == 47 && griglia.GetComponent<GrigliaDiGioco>().volteCambio >= 10)
		{
			// volteCambio reaching 10 succeeds, and this class has no failing path for the
			// challenge.
			if (griglia.GetComponent<GrigliaDiGioco>().volteCambio >= 10)
			{
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
			}
			griglia.GetComponent<Sconfitta>().enabled = true;
			griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
			if (!aggiunto)
			{
				PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
				aggiunto = true;
			}
			Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
			griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
			griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
		}

		//Arriva a 10 caselle o meno
		if (sfidaAttiva == 48 && griglia.GetComponent<GrigliaDiGioco>().caselle <= 10 && !griglia.GetComponent<GrigliaDiGioco>().primo)
		{
			// The outer test also requires primo to be false, so a low caselle count while primo
			// is true does nothing. Once both hold, every run records success.
			if (griglia.GetComponent<GrigliaDiGioco>().caselle <= 10)
			{
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
			}
			griglia.GetComponent<Sconfitta>().enabled = true;
			griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
			if (!aggiunto)
			{
				PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
				aggiunto = true;
			}
			Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
			griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
			griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
		}

		//Fai un pezzo schiacciando un cappio
		if (sfidaAttiva == 49 && !griglia.GetComponent<GrigliaDiGioco>().ceSovrapposto && !griglia.GetComponent<GrigliaDiGioco>().primo)
		{
			// Colora is called on GrigliaDiGioco on every frame this block runs, and ceSovrapposto
			// is read again afterwards. If the call left it true, Update returns before recording
			// anything, and the outer test keeps the block idle until ceSovrapposto is false
			// again.
			griglia.GetComponent<GrigliaDiGioco>().Colora();

			if(!griglia.GetComponent<GrigliaDiGioco>().ceSovrapposto)
            {
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
			}
            else
            {
			    // Leaves Update altogether. No later block could match anyway, since sfidaAttiva
			    // is 49.
			    return;
            }
			griglia.GetComponent<Sconfitta>().enabled = true;
			griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
			if (!aggiunto)
			{
				PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
				aggiunto = true;
			}
			Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
			griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
			griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
		}

		//Fai 14 mosse
		if (sfidaAttiva == 50 && griglia.GetComponent<GrigliaDiGioco>().mosse > 13)
		{
			if(griglia.GetComponent<GrigliaDiGioco>().mosse > 13)
			{
				// 14 or more moves succeed. A success also moves Sfida51 to Sfida54 from 1 to 0.
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				if (PlayerPrefs.GetInt("Sfida51") == 1)
				{
					PlayerPrefs.SetInt("Sfida51", 0);
				}
				if (PlayerPrefs.GetInt("Sfida52") == 1)
				{
					PlayerPrefs.SetInt("Sfida52", 0);
				}
				if (PlayerPrefs.GetInt("Sfida53") == 1)
				{
					PlayerPrefs.SetInt("Sfida53", 0);
				}
				if (PlayerPrefs.GetInt("Sfida54") == 1)
				{
					PlayerPrefs.SetInt("Sfida54", 0);
				}
				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
			}
			griglia.GetComponent<Sconfitta>().enabled = true;
			griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
			if (!aggiunto)
			{
				PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
				aggiunto = true;
			}
			Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
			griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
			griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
		}

		//Cancella una riga/colonna in meno di 15 mosse
		if (sfidaAttiva == 51)
        {
			// The first cleared row or column succeeds and moves Sfida55 from 1 to 0. Reaching 15
			// moves first ends the challenge without success.
			if (griglia.GetComponent<GrigliaDiGioco>().mosse >= 15 || griglia.GetComponent<GrigliaDiGioco>().colRigCancellate >= 1)
			{
				if (griglia.GetComponent<GrigliaDiGioco>().colRigCancellate >= 1)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
					if (PlayerPrefs.GetInt("Sfida55") == 1)
					{
						PlayerPrefs.SetInt("Sfida55", 0);
					}
					if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
					{
						audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
						audioSconfitta.GetComponent<AudioSource>().Play();
					}
				}
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		//Guadagna 100mila in 10 secondi
		if (sfidaAttiva == 52)
		{
			// 100000 points before tempo reaches 10. A frame where both hold still records
			// success, because the inner test checks punti only.
			if (griglia.GetComponent<GrigliaDiGioco>().tempo >= 10 || griglia.GetComponent<GrigliaDiGioco>().punti >= 100000)
			{
				if (griglia.GetComponent<GrigliaDiGioco>().punti >= 100000)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
					if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
					{
						audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
						audioSconfitta.GetComponent<AudioSource>().Play();
					}
				}
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		//Scendi a -10000 o meno
		if (sfidaAttiva == 53 && griglia.GetComponent<GrigliaDiGioco>().punti <= -10000)
		{
			// punti at -10000 or lower. Every run of this block is a success.
			if (griglia.GetComponent<GrigliaDiGioco>().punti <= -10000)
			{
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
			}
			griglia.GetComponent<Sconfitta>().enabled = true;
			griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
			if (!aggiunto)
			{
				// Crediti rises by 5 inside the aggiunto guard, so this bonus is paid once per
				// scene and only in challenge 53.
				PlayerPrefs.SetInt("Crediti", PlayerPrefs.GetInt("Crediti") + 5);
				PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
				aggiunto = true;
			}
			Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
			griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
			griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
		}
		//Fai 15 mosse ad una ad una cancellando

		if (sfidaAttiva == 54)
		{
			// Same latch scheme as challenge 6 with a 15-move limit. Success needs haiPerso to
			// turn true elsewhere before this block writes it, and singolo6 limits the success
			// write to one frame. Awake does not switch Sconfitta off for this challenge.
			if ((griglia.GetComponent<GrigliaDiGioco>().mosse >= 15 || griglia.GetComponent<GrigliaDiGioco>().haiPerso))
			{
				if (griglia.GetComponent<GrigliaDiGioco>().haiPerso && !singolo6)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
					singolo6 = true;
					if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
					{
						audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
						audioSconfitta.GetComponent<AudioSource>().Play();
					}
				}
				singolo6 = true;
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}
		//Guadagna 10 mln
		if (sfidaAttiva == 55 && griglia.GetComponent<GrigliaDiGioco>().punti >= 10000000)
		{
			// 10 million points or more. Every run of this block is a success.
			if (griglia.GetComponent<GrigliaDiGioco>().punti >= 10000000)
			{
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				singolo6 = true;
				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
			}
			singolo6 = true;
			griglia.GetComponent<Sconfitta>().enabled = true;
			griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
			if (!aggiunto)
			{
				PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
				aggiunto = true;
			}
			Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
			griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
			griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
		}

		//Fai 5 mosse ad una ad una cancellando

		if (sfidaAttiva == 56)
		{
			// Challenge 54's scheme with a limit of 5 moves. Once the limit passes with haiPerso
			// still false, singolo6 rules out success for the rest of the scene.
			if ((griglia.GetComponent<GrigliaDiGioco>().mosse >= 5 || griglia.GetComponent<GrigliaDiGioco>().haiPerso))
			{
				if (griglia.GetComponent<GrigliaDiGioco>().haiPerso && !singolo6)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
					singolo6 = true;
					if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
					{
						audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
						audioSconfitta.GetComponent<AudioSource>().Play();
					}
				}
				singolo6 = true;
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		//Fai 35 mosse ad una ad una cancellando

		if (sfidaAttiva == 57 && griglia.GetComponent<GrigliaDiGioco>().mosse >= 35)
		{
			// 35 moves or more. This class has no failing path for the challenge.
			if (griglia.GetComponent<GrigliaDiGioco>().mosse >= 35)
			{
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				singolo6 = true;
				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
			}
			singolo6 = true;
			griglia.GetComponent<Sconfitta>().enabled = true;
			griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
			if (!aggiunto)
			{
				PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
				aggiunto = true;
			}
			Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
			griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
			griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
		}

		//Fai 25 mosse ad una ad una cancellando

		if (sfidaAttiva == 58 && griglia.GetComponent<GrigliaDiGioco>().mosse >= 25)
		{
			// 25 moves or more. Every run of this block is a success.
			if (griglia.GetComponent<GrigliaDiGioco>().mosse >= 25)
			{
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				singolo6 = true;
				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
			}
			singolo6 = true;
			griglia.GetComponent<Sconfitta>().enabled = true;
			griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
			if (!aggiunto)
			{
				PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
				aggiunto = true;
			}
			Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
			griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
			griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
		}


		//Cancella la prima riga

		if (sfidaAttiva == 59)
		{
			// Succeeds when haCancellatoPrimaRiga is set. The 30th move ends the challenge without
			// it.
			if (griglia.GetComponent<GrigliaDiGioco>().haCancellatoPrimaRiga || griglia.GetComponent<GrigliaDiGioco>().mosse > 29)
			{
				if (griglia.GetComponent<GrigliaDiGioco>().haCancellatoPrimaRiga)
                {
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
                    singolo6 = true;
                    if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
                    {
                        audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
                        audioSconfitta.GetComponent<AudioSource>().Play();
                    }
                }
                singolo6 = true;
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		//Completa 10 righe

		if (sfidaAttiva == 60 && griglia.GetComponent<GrigliaDiGioco>().caselle > 49)
		{
			// caselle above 49 succeeds. A success also moves Sfida61 to Sfida65 from 1 to 0, each
			// only if it holds 1.
			if (griglia.GetComponent<GrigliaDiGioco>().caselle > 49)
			{
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				singolo6 = true;
				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
				if (PlayerPrefs.GetInt("Sfida61") == 1)
				{
					PlayerPrefs.SetInt("Sfida61", 0);
				}
				if (PlayerPrefs.GetInt("Sfida62") == 1)
				{
					PlayerPrefs.SetInt("Sfida62", 0);
				}
				if (PlayerPrefs.GetInt("Sfida63") == 1)
				{
					PlayerPrefs.SetInt("Sfida63", 0);
				}
				if (PlayerPrefs.GetInt("Sfida64") == 1)
				{
					PlayerPrefs.SetInt("Sfida64", 0);
				}
				if (PlayerPrefs.GetInt("Sfida65") == 1)
				{
					PlayerPrefs.SetInt("Sfida65", 0);
				}
			}
			singolo6 = true;
			griglia.GetComponent<Sconfitta>().enabled = true;
			griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
			if (!aggiunto)
			{
				PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
				aggiunto = true;
			}
			Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
			griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
			griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
		}

		//Completa 15 righe

		if (sfidaAttiva == 61 && griglia.GetComponent<GrigliaDiGioco>().caselle > 64)
		{
			// caselle above 64, i.e. 65 or more, succeeds and unlocks nothing.
			if (griglia.GetComponent<GrigliaDiGioco>().caselle > 64)
			{
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				singolo6 = true;
				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
			}
			singolo6 = true;
			griglia.GetComponent<Sconfitta>().enabled = true;
			griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
			if (!aggiunto)
			{
				PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
				aggiunto = true;
			}
			Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
			griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
			griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
		}

		//Guadagna 30mila in 10 secondi oppure muori
		if (sfidaAttiva == 62)
		{
			// Strictly more than 30000 points succeeds, and tempo 10 ends the challenge. A frame
			// with both still counts as success.
			if (griglia.GetComponent<GrigliaDiGioco>().punti > 30000 || griglia.GetComponent<GrigliaDiGioco>().tempo >= 10)
            {
				if(griglia.GetComponent<GrigliaDiGioco>().punti > 30000)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
					singolo6 = true;
					if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
					{
						audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
						audioSconfitta.GetComponent<AudioSource>().Play();
					}
				}
				singolo6 = true;
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
                {
                    PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
                    aggiunto = true;
                }
                Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
                griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
            }
		}
		//Progetta il simbolo "¦"
		if (sfidaAttiva == 63)
		{

			// Same pattern test as the symbol challenges; the ending runs only when the pattern is
			// complete.
			bool ciSono = false;
			foreach (Transform ele in selezionabili.transform)
			{
				if (!ele.GetComponent<Renderer>().enabled && ele.tag != "Possibile")
				{
					ciSono = true;
				}
				else
				{
					ciSono = false;
					break;
				}
			}

			if (ciSono)
			{
				if (ciSono)
				{
					PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
					singolo6 = true;
					if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
					{
						audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
						audioSconfitta.GetComponent<AudioSource>().Play();
					}
				}
				singolo6 = true;
				griglia.GetComponent<Sconfitta>().enabled = true;
				griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
				if (!aggiunto)
				{
					PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
					aggiunto = true;
				}
				Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
				griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
				griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
			}
		}

		//Fai 300 mosse senza terminare mai
		if (sfidaAttiva == 64 && griglia.GetComponent<GrigliaDiGioco>().mosse >= 300)
		{
			// 300 moves or more. Every run of this block is a success.
			if (griglia.GetComponent<GrigliaDiGioco>().mosse >= 300)
			{
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				singolo6 = true;
				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
			}
			singolo6 = true;
			griglia.GetComponent<Sconfitta>().enabled = true;
			griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
			if (!aggiunto)
			{
				PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
				aggiunto = true;
			}
			Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
			griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
			griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
		}

		//Guadagna 15 mln
		if (sfidaAttiva == 65 && griglia.GetComponent<GrigliaDiGioco>().punti >= 15000000)
		{
			// 15 million points or more, always a success. This is the last block, so an
			// sfidaAttiva above 65 matches nothing in Update.
			if (griglia.GetComponent<GrigliaDiGioco>().punti >= 15000000)
			{
				PlayerPrefs.SetInt("Sfida" + sfidaAttiva.ToString(), 2);
				singolo6 = true;
				if (!audioSconfitta.GetComponent<AudioSource>().isPlaying)
				{
					audioSconfitta.GetComponent<AudioSource>().clip = audioSconfittaClip;
					audioSconfitta.GetComponent<AudioSource>().Play();
				}
			}
			singolo6 = true;
			griglia.GetComponent<Sconfitta>().enabled = true;
			griglia.GetComponent<GrigliaDiGioco>().haiPerso = true;
			if (!aggiunto)
			{
				PlayerPrefs.SetInt("PartiteGiocate", PlayerPrefs.GetInt("PartiteGiocate") + 1);
				aggiunto = true;
			}
			Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreInizCam, Time.deltaTime * 1);
			griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
			griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
		}
	}
}
