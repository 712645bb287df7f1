/*
 * Runs a step-by-step tutorial. Each frame, Update walks a chain of boolean step flags. Each step
 * animates the camera background, calls Scambia on LerpIniziale components, and rotates and fades
 * the tiles under griglia. It then hands control to the next step when a timer, a tap or a
 * GrigliaDiGioco counter reaches its threshold. All tiles share one rotation: it is read from
 * child 0, then eased toward y 0 to show the grid or y 270 to hide it, and GrigliaDiGioco is
 * enabled only while the player plays. The last step records that the tutorial was seen, reports
 * achievement progress and loads the MenuIniziale scene.
 */
using UnityEngine;

public class TutorialOk : MonoBehaviour {

	/// <summary>
	/// Parent of the tile objects; every foreach over griglia.transform treats each child as a tile
	/// with a SpriteRenderer, and child 0 is the reference for the shared rotation.
	/// </summary>
	public GameObject griglia;
	/// <summary>
	/// Turned on when the player reaches step p10 and off again in step p11 once that step's end
	/// condition is met.
	/// </summary>
	public GameObject molti1;
	public GameObject molti2;
	public TextMesh toccaPerContinuare;
	public TextMesh tutorial;
	public TextMesh testoPrincipale;
	public TextMesh punti;
	/// <summary>
	/// LerpIniziale on the main text; Scambia is called on it each time the main text is about to
	/// change or be dismissed.
	/// </summary>
	public LerpIniziale testoPrincipaleD;
	public SpriteRenderer lineaTut1;
	public SpriteRenderer lineaTut2;

	/// <summary>
	/// Main texts, shown in order at steps p2, p5, p8, p11 and p14; steps compare
	/// testoPrincipale.text against them so each swap happens once.
	/// </summary>
	public string testo1;
	public string testo2;
	public string testo3;
	public string testo4;
	public string testo5;
	/// <summary>
	/// Step flags. Update tests them in order inside one method, so a step that sets the next flag
	/// lets that next block run in the same frame. For example, a tap in p1 sets p2, and p2's check
	/// runs immediately after.
	/// </summary>
	public bool p1;
	public bool p2;
	public bool p3;
	public bool p4;
	public bool p5;
	public bool p6;
	public bool p7;
	public bool p8;
	public bool p9;
	public bool p10;
	public bool p11;
	public bool p12;
	public bool p13;
	public bool p14;
	public bool p15;
	public bool p16;
	public bool p17;
	public bool p18;
	public bool p19;
	public bool p20;

	/// <summary>
	/// One-shot countdowns, each used by a single step: timer1 p3, timer0 p4, timer2 p6, timer3 p8,
	/// timer6 p10, timer4 p12, timer5 p13, timerR and timerrr p14, timer7 p15, timer8 p16. None is
	/// reset, so each delay applies once per scene load.
	/// </summary>
	private float timer1 = 5;
	private float timer2 = 4;
	private float timer3 = 6;
	private float timer4 = 3.5f;
	private float timer5 = 1;
	private float timer6 = 1;
	private float timer0 = 1;
	private float timer7 = 3.5f;
	private float timer8 = 0.5f;
	private float timerR = 1.5f;
	private float timerrr = 2.5f;
	/// <summary>
	/// Latches that make the timed Scambia on toccaPerContinuare fire once when a timer expires,
	/// instead of on every frame after it.
	/// </summary>
	private bool puoi1;
	private bool puoi2;
	private bool puoi3;
	private bool puoi4;
	/// <summary>
	/// Set before the first authentication request, so a failed or pending login is not retried
	/// every frame.
	/// </summary>
	private bool chiestoAccesso;
	/// <summary>
	/// Speed factor for every Lerp here; steps reset it to 1.2 or 1.4 at their boundaries.
	/// </summary>
	public float velocita;
	/// <summary>
	/// Euler angles last applied to every tile; its y value decides when the show and hide
	/// animations count as finished.
	/// </summary>
	public Vector3 vLerp;
	public Color colore1;
	public Color colore2;
	public Color coloreBlack;

	/// <summary>
	/// Shown only when the tutorial has been completed before, per the AppenaAvviato preference.
	/// </summary>
	public GameObject indietro;
    void Start () {
		p1 = true;	
		if (PlayerPrefs.GetInt ("AppenaAvviato") == 0) {
            Camera.main.backgroundColor = coloreBlack;
			GooglePlayGames.PlayGamesPlatform.Activate ();	
		} else {
			indietro.SetActive (true);
			}
	}
	// Update is called once per frame
	void Update () {

		// The callback only logs the outcome; the tutorial continues whether or not authentication
		// succeeds.
		if (!Social.localUser.authenticated && !chiestoAccesso) {
			chiestoAccesso = true;
			Social.localUser.Authenticate((bool success) => {
				if(success) {
					Debug.Log("Success");
				} else {
					Debug.Log("Unsuccess");
				}
			});
		}

		if (p1) {
			// Lerp with Time.deltaTime as t moves a fraction of the remaining distance each frame,
			// so the background eases toward colore1 without ever snapping.
			Camera.main.backgroundColor = Color.Lerp (Camera.main.backgroundColor, colore1, Time.deltaTime);
			// A tap counts only once the tutorial text is at least 95% opaque.
			if (tutorial.color.a >= 0.95f && Input.GetMouseButtonDown (0)) {
				tutorial.gameObject.GetComponent<LerpIniziale> ().Scambia ();
				lineaTut2.gameObject.GetComponent<LerpIniziale> ().Scambia ();
				lineaTut1.gameObject.GetComponent<LerpIniziale> ().Scambia ();
				toccaPerContinuare.gameObject.GetComponent<LerpIniziale> ().Scambia ();
		
				p1 = false;
				p2 = true;
				}
			}
		if (p2) {
			Camera.main.backgroundColor = Color.Lerp (Camera.main.backgroundColor, colore1, Time.deltaTime);
			// Moves on once the tutorial text's alpha has dropped below 0.5, then shows testo1.
			if (tutorial.color.a < 0.5) {
				testoPrincipaleD.Scambia ();
				testoPrincipale.text = testo1;
				p2 = false;
				p3 = true;
			}
		}
		if (p3) {
			Camera.main.backgroundColor = Color.Lerp (Camera.main.backgroundColor, colore1, Time.deltaTime);
			// Uses unscaled time, so this 5 second wait runs in real time regardless of
			// Time.timeScale.
			timer1 -= Time.unscaledDeltaTime;
			if (timer1 < 0 && !puoi1) {
				toccaPerContinuare.GetComponent<LerpIniziale> ().Scambia ();
				puoi1 = true;
			}
			// The tap is accepted only after puoi1 is set, that is, after the 5 seconds have
			// passed.
			if (puoi1 && Input.GetMouseButtonDown (0)) {
				toccaPerContinuare.GetComponent<LerpIniziale> ().Scambia ();
				testoPrincipaleD.Scambia ();
				p3 = false;
				p4 = true;
				punti.gameObject.SetActive (true);
			}
		}
		if (p4) {
			Camera.main.backgroundColor = Color.Lerp (Camera.main.backgroundColor, colore1, Time.deltaTime);
			// GrigliaDiGioco is enabled only after one second, while the tiles keep easing toward
			// zero rotation.
			timer0 -= Time.deltaTime;
			if (timer0 < 0) {
				griglia.GetComponent <GrigliaDiGioco>().enabled = true;
			}
			punti.color = Color.Lerp (punti.color, new Color (punti.color.r, punti.color.g, punti.color.b, 1), Time.deltaTime*velocita);
			// eulerAngles reports y in the 0 to 360 range, so easing toward zero from 270
			// decreases y. With velocita 1.2 and a 0.016 s frame, t is about 0.019, and y goes
			// from 270 to about 264.8 in one frame.
			vLerp = Vector3.Lerp (griglia.transform.GetChild(0).transform.rotation.eulerAngles, Vector3.zero, Time.deltaTime*velocita);
			foreach (Transform t in griglia.transform) {
				t.transform.rotation = Quaternion.Euler (vLerp);
			}
			// Linear growth speeds up the approach, so y gets below the 0.1 threshold instead of
			// creeping toward zero forever.
			velocita += Time.deltaTime;
			if (vLerp.y <= 0.1f) {
				p4 = false;
				p5 = true;
				velocita = 1.2f;
				}
			}
		// The hide animation runs only while the grid's punti counter is at least 10.
		if (p5 && griglia.GetComponent<GrigliaDiGioco> ().punti >= 10) {
			griglia.GetComponent<GrigliaDiGioco> ().enabled = false;
			vLerp = Vector3.Lerp (griglia.transform.GetChild(0).transform.rotation.eulerAngles, new Vector3 (0, 270, 0), Time.deltaTime * velocita);
			punti.GetComponent <TextMesh>().color = Color.Lerp (punti.GetComponent <TextMesh>().color, new Color (punti.GetComponent <TextMesh>().color.r, punti.GetComponent <TextMesh>().color.g, punti.GetComponent <TextMesh>().color.b, 0), Time.deltaTime * velocita*2);
			foreach (Transform t in griglia.transform) {
				t.transform.rotation = Quaternion.Euler (vLerp);
				t.GetComponent <SpriteRenderer>().color = Color.Lerp (t.GetComponent <SpriteRenderer>().color, new Color (t.GetComponent <SpriteRenderer>().color.r, t.GetComponent <SpriteRenderer>().color.g, t.GetComponent <SpriteRenderer>().color.b, 0), Time.deltaTime * velocita);
				}
			// Adding dt*velocita makes velocita grow exponentially, roughly doubling every 0.7 s.
			// Once dt*velocita exceeds 1, Lerp clamps t and the tiles land exactly on y 270, which
			// lets the 269.5 test pass.
			velocita += Time.deltaTime * velocita;
			// Fires once, partway through the hide, when y passes 200; the text comparison
			// prevents repeating it on the following frames.
			if (vLerp.y > 200 && testoPrincipale.text != testo2) {
				GameObject.Find ("Script").GetComponent <GestisciLerp>().enabled = true;
				testoPrincipaleD.Scambia ();
				testoPrincipale.text = testo2;
				}
			if (vLerp.y >= 269.5f) {
				p5 = false;
				p6 = true;
				}
			}
		if (p6) {
			// Four second pause before the tap prompt appears; the tap is ignored until puoi2 is
			// set.
			timer2 -= Time.deltaTime;
			if (timer2 < 0 && !puoi2) {
				toccaPerContinuare.GetComponent<LerpIniziale> ().Scambia ();
				puoi2 = true;
				}
			if (puoi2 && Input.GetMouseButtonDown (0)) {
				toccaPerContinuare.GetComponent<LerpIniziale> ().Scambia ();
				testoPrincipaleD.Scambia ();
				p7 = true;
				p6 = false;
				// Re-enables play and resets the speed for the p7 show animation.
				griglia.GetComponent <GrigliaDiGioco>().enabled = true;
				velocita = 1.4f;
				}
			}
		if (p7) {
			punti.color = Color.Lerp (punti.color, new Color (punti.color.r, punti.color.g, punti.color.b, 1), Time.deltaTime*velocita);
			vLerp = Vector3.Lerp (griglia.transform.GetChild(0).transform.rotation.eulerAngles, Vector3.zero, Time.deltaTime * velocita);
			foreach (Transform t in griglia.transform) {
				t.transform.rotation = Quaternion.Euler (vLerp);
				t.GetComponent <SpriteRenderer>().color = Color.Lerp (t.GetComponent <SpriteRenderer>().color, new Color (t.GetComponent <SpriteRenderer>().color.r, t.GetComponent <SpriteRenderer>().color.g, t.GetComponent <SpriteRenderer>().color.b, 1), Time.deltaTime * velocita);
				}
			velocita += Time.deltaTime;
			// A tap ends the show early once y is under 30. The loop snaps every tile to zero
			// rotation and full alpha so none is left half-faded.
			if (vLerp.y < 30 && Input.GetMouseButtonDown(0)) {
				foreach (Transform t in griglia.transform) {
					t.transform.rotation = Quaternion.Euler (Vector3.zero);
					t.GetComponent <SpriteRenderer>().color = new Color (t.GetComponent <SpriteRenderer>().color.r, t.GetComponent <SpriteRenderer>().color.g, t.GetComponent <SpriteRenderer>().color.b, 1);
				}
				p7 = false;
				p8 = true;	
				// Sets three GrigliaDiGioco fields to 100 before play resumes in step p8.
				griglia.GetComponent<GrigliaDiGioco>().possibilitaColonna = 100;
				griglia.GetComponent<GrigliaDiGioco>().possibilitaRiga = 100;
				velocita = 1.4f;
				griglia.GetComponent<GrigliaDiGioco>().possibilitaTutto = 100;
				}	
			}
		// Starts hiding the grid once the grid's mosse counter reaches 32.
		if (p8 && griglia.GetComponent <GrigliaDiGioco>().mosse >= 32) {
			griglia.GetComponent <GrigliaDiGioco>().enabled = false;
			vLerp = Vector3.Lerp (griglia.transform.GetChild(0).transform.rotation.eulerAngles, new Vector3 (0, 270, 0), Time.deltaTime * velocita);
			punti.GetComponent <TextMesh>().color = Color.Lerp (punti.GetComponent <TextMesh>().color, new Color (punti.GetComponent <TextMesh>().color.r, punti.GetComponent <TextMesh>().color.g, punti.GetComponent <TextMesh>().color.b, 0), Time.deltaTime * velocita*2);
			foreach (Transform t in griglia.transform) {
				t.transform.rotation = Quaternion.Euler (vLerp);
				t.GetComponent <SpriteRenderer>().color = Color.Lerp (t.GetComponent <SpriteRenderer>().color, new Color (t.GetComponent <SpriteRenderer>().color.r, t.GetComponent <SpriteRenderer>().color.g, t.GetComponent <SpriteRenderer>().color.b, 0), Time.deltaTime * velocita);
				}
			velocita += Time.deltaTime * velocita;
			if (vLerp.y > 200 && testoPrincipale.text != testo3) {
				GameObject.Find ("Script").GetComponent <GestisciLerp>().enabled = true;
				// The y of the text's starting position is pinned to 1.359, with x and z taken
				// from its current position, before Scambia is called.
				testoPrincipaleD.posIniziale = new Vector3 (testoPrincipaleD.transform.position.x, 1.359f, testoPrincipaleD.transform.position.z);
				testoPrincipaleD.Scambia ();
				testoPrincipale.text = testo3;
				}
			// timer3 counts down only while this block runs, that is, while mosse is at least 32;
			// after 6 seconds the step ends.
			timer3 -= Time.deltaTime;
			if (timer3 < 0) {
				toccaPerContinuare.GetComponent<LerpIniziale> ().Scambia ();
				p8 = false;
				p9 = true;
				griglia.GetComponent <GrigliaDiGioco>().enabled = true;
				// Resetta is called with the component briefly enabled, and play then stays off
				// until step p10.
				griglia.GetComponent <GrigliaDiGioco>().Resetta ();
				griglia.GetComponent <GrigliaDiGioco>().enabled = false;	
				}
			}
		if (p9 && Input.GetMouseButtonDown (0)) {
			toccaPerContinuare.GetComponent<LerpIniziale> ().Scambia ();
			testoPrincipaleD.Scambia ();
			p9 = false;
			p10 = true;
			griglia.GetComponent <GrigliaDiGioco>().possibilitaMolti = 70;	
			// Gives child 40 the spriteMolti sprite; in p10 only a tile showing that sprite starts
			// play.
			griglia.transform.GetChild (40).GetComponent <SpriteRenderer>().sprite = griglia.GetComponent <GrigliaDiGioco>().spriteMolti;
			velocita = 1.4f;
			molti1.SetActive (true);
			molti2.SetActive (true);
			}
		if (p10) {
			timer6 -= Time.deltaTime;
			// GetMouseButton is true while the button is held, so after the one second delay,
			// pressing on or dragging onto the tile triggers the raycast.
			if (Input.GetMouseButton (0) && timer6 < 0) {
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit;
				// The raycast needs a 3D collider; the hit counts only if that object has a
				// SpriteRenderer whose sprite is spriteMolti.
				if (Physics.Raycast (ray, out hit) && hit.collider.gameObject.GetComponent <SpriteRenderer>() != null && hit.collider.gameObject.GetComponent <SpriteRenderer>().sprite == griglia.GetComponent <GrigliaDiGioco>().spriteMolti) {
					griglia.GetComponent <GrigliaDiGioco>().enabled = true;
					// The three canc flags are cleared before PrendiInput is called directly.
					griglia.GetComponent <GrigliaDiGioco>().cancTT = false;
					griglia.GetComponent <GrigliaDiGioco>().cancCol = false;
					griglia.GetComponent <GrigliaDiGioco>().cancRig = false;
					griglia.GetComponent <GrigliaDiGioco>().PrendiInput ();
					}
				}
			punti.GetComponent <TextMesh>().color = Color.Lerp (punti.GetComponent <TextMesh>().color, new Color (punti.GetComponent <TextMesh>().color.r, punti.GetComponent <TextMesh>().color.g, punti.GetComponent <TextMesh>().color.b, 1), Time.deltaTime*velocita);
			vLerp = Vector3.Lerp (griglia.transform.GetChild(0).transform.rotation.eulerAngles, Vector3.zero, Time.deltaTime * velocita);
			foreach (Transform t in griglia.transform) {
				t.transform.rotation = Quaternion.Euler (vLerp);
				t.GetComponent <SpriteRenderer>().color = Color.Lerp (t.GetComponent <SpriteRenderer>().color, new Color (t.GetComponent <SpriteRenderer>().color.r, t.GetComponent <SpriteRenderer>().color.g, t.GetComponent <SpriteRenderer>().color.b, 1), Time.deltaTime * velocita);
				}
			velocita += Time.deltaTime;
			// && binds tighter than ||, so the test reads (y below 0.1 and grid enabled) or (tap
			// and y below 50 and grid enabled). Either way the step cannot end until the player
			// has touched the spriteMolti tile.
			if (vLerp.y < 0.1f && griglia.GetComponent <GrigliaDiGioco>().enabled || Input.GetMouseButtonDown(0) && vLerp.y < 50 && griglia.GetComponent <GrigliaDiGioco>().enabled) {
				foreach (Transform t in griglia.transform) {
					t.transform.rotation = Quaternion.Euler (Vector3.zero);
					t.GetComponent <SpriteRenderer>().color = new Color (t.GetComponent <SpriteRenderer>().color.r, t.GetComponent <SpriteRenderer>().color.g, t.GetComponent <SpriteRenderer>().color.b, 1);
				}
				p10 = false;
				p11 = true;
				velocita = 1.4f;
				}
			}	
		if (p11) {
			// Ends the step after more than 20 moves or once moltiplicatore exceeds 64, whichever
			// comes first.
			if (griglia.GetComponent <GrigliaDiGioco>().mosse > 20 || griglia.GetComponent <GrigliaDiGioco>().moltiplicatore > 64) {
				molti1.SetActive (false);
				molti2.SetActive (false);
				Camera.main.backgroundColor = Color.Lerp (Camera.main.backgroundColor, colore1, Time.deltaTime * velocita*2);
				griglia.GetComponent <GrigliaDiGioco>().enabled = false;
				vLerp = Vector3.Lerp (griglia.transform.GetChild(0).transform.rotation.eulerAngles, new Vector3 (0, 270, 0), Time.deltaTime * velocita);
				punti.GetComponent <TextMesh>().color = Color.Lerp (punti.GetComponent <TextMesh>().color, new Color (punti.GetComponent <TextMesh>().color.r, punti.GetComponent <TextMesh>().color.g, punti.GetComponent <TextMesh>().color.b, 0), Time.deltaTime * velocita*2);
				foreach (Transform t in griglia.transform) {
					t.transform.rotation = Quaternion.Euler (vLerp);
					t.GetComponent <SpriteRenderer>().color = Color.Lerp (t.GetComponent <SpriteRenderer>().color, new Color (t.GetComponent <SpriteRenderer>().color.r, t.GetComponent <SpriteRenderer>().color.g, t.GetComponent <SpriteRenderer>().color.b, 0), Time.deltaTime * velocita);
					}
				velocita += Time.deltaTime * velocita;
				// A tap skips the rest of the hide; otherwise it ends when y passes 260. In both
				// cases the tiles are snapped to y 270 and alpha 0 first.
				if (Input.GetMouseButtonDown (0) || vLerp.y > 260) {
					if (testoPrincipale.text != testo4) {
						foreach (Transform t in griglia.transform) {	
							t.transform.rotation = Quaternion.Euler (new Vector3 (0, 270, 0));
							t.GetComponent <SpriteRenderer>().color = new Color (t.GetComponent <SpriteRenderer>().color.r, t.GetComponent <SpriteRenderer>().color.g, t.GetComponent <SpriteRenderer>().color.b, 0);
							}
						GameObject.Find ("Script").GetComponent <GestisciLerp>().enabled = true;
						testoPrincipaleD.posIniziale = new Vector3 (testoPrincipaleD.transform.position.x, 1.359f, testoPrincipaleD.transform.position.z);
						testoPrincipaleD.Scambia ();
						testoPrincipale.text = testo4;	
						p11 = false;
						p12 = true;
						// Find searches active objects by name; this object is switched off once
						// the step ends.
						GameObject.Find ("AudioTickMoltiplicatore").SetActive (false);
						}
					}
				}
			}
		if (p12) {
			Camera.main.backgroundColor = Color.Lerp (Camera.main.backgroundColor, colore1, Time.deltaTime * velocita*2);
			timer4 -= Time.deltaTime;
			if (timer4 < 0 && !puoi3) {
				puoi3 = true;
				toccaPerContinuare.GetComponent<LerpIniziale> ().Scambia ();
				}	
			// GetMouseButton, not GetMouseButtonDown, so holding the button from the previous step
			// also advances once puoi3 is set.
			if (Input.GetMouseButton (0) && puoi3) {
				testoPrincipaleD.Scambia ();
				griglia.GetComponent <GrigliaDiGioco>().Resetta ();
				griglia.GetComponent <GrigliaDiGioco>().enabled = false;
				p13 = true;
				p12 = false;
				toccaPerContinuare.GetComponent<LerpIniziale> ().Scambia ();
				// Rebuilds a fixed position for the last exercise. Child 40 gets the PossibileO
				// tag and the possibili colour, and children 36 to 39 and 41 to 44 are tagged
				// Preso with the presi colour.
				griglia.transform.GetChild (40).tag = "PossibileO";
				griglia.transform.GetChild (40).gameObject.GetComponent <SpriteRenderer>().color = griglia.GetComponent <GrigliaDiGioco>().possibili;
				griglia.transform.GetChild (41).gameObject.GetComponent <SpriteRenderer>().color = griglia.GetComponent <GrigliaDiGioco>().presi;
				griglia.transform.GetChild (42).gameObject.GetComponent <SpriteRenderer>().color = griglia.GetComponent <GrigliaDiGioco>().presi;
				griglia.transform.GetChild (43).gameObject.GetComponent <SpriteRenderer>().color = griglia.GetComponent <GrigliaDiGioco>().presi;
				griglia.transform.GetChild (44).gameObject.GetComponent <SpriteRenderer>().color = griglia.GetComponent <GrigliaDiGioco>().presi;
				griglia.transform.GetChild (39).gameObject.GetComponent <SpriteRenderer>().color = griglia.GetComponent <GrigliaDiGioco>().presi;
				griglia.transform.GetChild (36).gameObject.GetComponent <SpriteRenderer>().color = griglia.GetComponent <GrigliaDiGioco>().presi;
				griglia.transform.GetChild (38).gameObject.GetComponent <SpriteRenderer>().color = griglia.GetComponent <GrigliaDiGioco>().presi;
				griglia.transform.GetChild (37).gameObject.GetComponent <SpriteRenderer>().color = griglia.GetComponent <GrigliaDiGioco>().presi;
				griglia.transform.GetChild (41).tag = "Preso";
				griglia.transform.GetChild (42).tag = "Preso";
				griglia.transform.GetChild (43).tag = "Preso";
				griglia.transform.GetChild (39).tag = "Preso";
				griglia.transform.GetChild (38).tag = "Preso";
				griglia.transform.GetChild (37).tag = "Preso";
				griglia.transform.GetChild (36).tag = "Preso";
				griglia.transform.GetChild (44).tag = "Preso";
				velocita = 1.4f;
				}
			}
		if (p13) {
			Camera.main.backgroundColor = Color.Lerp (Camera.main.backgroundColor, colore1, Time.deltaTime * velocita*2);
			// Sets the delay before the raycast tap in this step is honoured.
			timer5 -= Time.deltaTime;
			punti.color = Color.Lerp (punti.color, new Color (punti.color.r, punti.color.g, punti.color.b, 1), Time.deltaTime*velocita);
			vLerp = Vector3.Lerp (griglia.transform.GetChild(0).transform.rotation.eulerAngles, Vector3.zero, Time.deltaTime * velocita);
			foreach (Transform t in griglia.transform) {
				t.transform.rotation = Quaternion.Euler (vLerp);
				t.GetComponent <SpriteRenderer>().color = Color.Lerp (t.GetComponent <SpriteRenderer>().color, new Color (t.GetComponent <SpriteRenderer>().color.r, t.GetComponent <SpriteRenderer>().color.g, t.GetComponent <SpriteRenderer>().color.b, 1), Time.deltaTime * velocita);
				}
			velocita += Time.deltaTime;
			// Same end test as in p10; the grid is enabled only by the raycast below, so the step
			// cannot end before the player taps the PossibileO tile.
			if (vLerp.y < 0.1f && griglia.GetComponent <GrigliaDiGioco>().enabled || Input.GetMouseButtonDown(0) && vLerp.y < 50 && griglia.GetComponent <GrigliaDiGioco>().enabled) {
				foreach (Transform t in griglia.transform) {
					t.transform.rotation = Quaternion.Euler (Vector3.zero);
					t.GetComponent <SpriteRenderer>().color = new Color (t.GetComponent <SpriteRenderer>().color.r, t.GetComponent <SpriteRenderer>().color.g, t.GetComponent <SpriteRenderer>().color.b, 1);
				}
				p13 = false;
				p14 = true;
				velocita = 1.4f;
				}
			if (Input.GetMouseButton(0) && timer5 < 0) {
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit;
				// The tag read through the SpriteRenderer is the hit object's tag. Retagging it to
				// Possibile makes the same tile fail this test on later frames.
				if (Physics.Raycast (ray, out hit) && hit.collider.gameObject.GetComponent <SpriteRenderer>() != null && hit.collider.gameObject.GetComponent <SpriteRenderer>().tag == "PossibileO") {
					hit.collider.gameObject.tag = "Possibile";
					griglia.GetComponent <GrigliaDiGioco>().enabled = true;
					griglia.GetComponent <GrigliaDiGioco>().cancTT = false;
					griglia.GetComponent <GrigliaDiGioco>().cancCol = false;
					griglia.GetComponent <GrigliaDiGioco>().cancRig = false;
					griglia.GetComponent <GrigliaDiGioco>().PrendiInput ();
					}
				}
			if (vLerp.y < 0.1f && griglia.GetComponent <GrigliaDiGioco>().enabled || Input.GetMouseButtonDown(0) && vLerp.y < 50 && griglia.GetComponent <GrigliaDiGioco>().enabled) {
				foreach (Transform t in griglia.transform) {
					t.transform.rotation = Quaternion.Euler (Vector3.zero);
					t.GetComponent <SpriteRenderer>().color = new Color (t.GetComponent <SpriteRenderer>().color.r, t.GetComponent <SpriteRenderer>().color.g, t.GetComponent <SpriteRenderer>().color.b, 1);
					}
				p13 = false;
				p14 = true;
				velocita = 1.4f;
				}
			}
		// Waits until the grid's punti counter is above zero.
		if (p14 && griglia.GetComponent<GrigliaDiGioco> ().punti > 0) {
			timerR -= Time.deltaTime;
			timerrr -= Time.deltaTime;
			// Cleared every frame while this block runs.
			griglia.GetComponent <GrigliaDiGioco>().accettaInput = false;
			vLerp = Vector3.Lerp (griglia.transform.GetChild(0).transform.rotation.eulerAngles, new Vector3 (0, 270, 0), Time.deltaTime * velocita);
			punti.GetComponent <TextMesh>().color = Color.Lerp (punti.GetComponent <TextMesh>().color, new Color (punti.GetComponent <TextMesh>().color.r, punti.GetComponent <TextMesh>().color.g, punti.GetComponent <TextMesh>().color.b, 0), Time.deltaTime * velocita*2);
			// For the first 1.5 seconds the tiles stay still, so vLerp keeps being computed from
			// an unchanged rotation; only after timerR expires do rotation and fade advance.
			if (timerR < 0) {
				foreach (Transform t in griglia.transform) {
					t.transform.rotation = Quaternion.Euler (vLerp);
					t.GetComponent <SpriteRenderer>().color = Color.Lerp (t.GetComponent <SpriteRenderer>().color, new Color (t.GetComponent <SpriteRenderer>().color.r, t.GetComponent <SpriteRenderer>().color.g, t.GetComponent <SpriteRenderer>().color.b, 0), Time.deltaTime * velocita);
					}
				velocita += Time.deltaTime * velocita;
				}
			// Needs y past 200 and at least 2.5 seconds elapsed. The tiles are then set to y 90
			// and alpha 0, and testo5 is shown once.
			if (vLerp.y > 200 && testoPrincipale.text != testo5 && timerrr < 0) {
				foreach (Transform t in griglia.transform) {
					t.transform.rotation = Quaternion.Euler (new Vector3 (0, 90, 0));
					t.GetComponent <SpriteRenderer>().color = new Color (t.GetComponent <SpriteRenderer>().color.r, t.GetComponent <SpriteRenderer>().color.g, t.GetComponent <SpriteRenderer>().color.b, 0);
					}
				GameObject.Find ("Script").GetComponent <GestisciLerp>().enabled = true;
				testoPrincipaleD.posIniziale = new Vector3 (testoPrincipaleD.transform.position.x, 1.359f, testoPrincipaleD.transform.position.z);
				testoPrincipaleD.Scambia ();
				testoPrincipale.text = testo5;
				p15 = true;
				p14 = false;	
				}
			}
		if (p15) {
			timer7 -= Time.deltaTime;
			if (timer7 < 0 && !puoi4) {
				toccaPerContinuare.GetComponent<LerpIniziale> ().Scambia ();
				puoi4 = true;
				}
			// After 3.5 seconds a tap ends the step and starts the last one.
			if (timer7 < 0 && Input.GetMouseButtonDown (0)) {
				toccaPerContinuare.GetComponent<LerpIniziale> ().Scambia ();
				testoPrincipaleD.Scambia ();
				p16 = true;
				p15 = false;
				}
			}
		if (p16) {
			timer8 -= Time.deltaTime;
			// Saves the completed flag that Start reads on later launches.
			PlayerPrefs.SetInt ("AppenaAvviato", 1);
			if (timer8 < 0) {
				// Reports progress 100 for this achievement id once the half-second delay has
				// passed, then loads the MenuIniziale scene.
				Social.ReportProgress ("ACHIEVEMENT_ID_PLACEHOLDER", 100, (bool success) => {});
			Application.LoadLevel ("MenuIniziale");	
            }
			}
		}
	}
