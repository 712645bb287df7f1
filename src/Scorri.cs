/*
 * Drives a challenge-selection carousel and keeps each challenge's saved state in PlayerPrefs
 * under keys "Sfida<n>"; the code treats 2 as completed and 1 as locked. Awake first runs one-shot
 * seeding and migration blocks, each guarded by its own flag key, then collects the children of
 * contenitoreSfide in order and marks completed and locked ones. Start counts completed challenges
 * 1–20 and reports achievements. Update turns clicks and held presses on the arrows into moves of
 * indice, and eases every challenge toward a slot, scale and alpha picked by its distance from
 * indice. It also launches the selected challenge by tagging it into "SfidaAttivata", triggering
 * every LerpIniziale and, after a countdown, loading "PartitaSfida".
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class Scorri : MonoBehaviour
{
    public GameObject contenitoreSfide;
    /// <summary>
    /// Filled in Awake in child order; slot i maps to the key "Sfida" + (i + aumentoI + 1), and
    /// that same mapping is used when a challenge is launched.
    /// </summary>
    GameObject[] sfide;
    [Multiline]
    public string[] descrizione;
    /// <summary>
    /// Awake writes "Bloccata" into the entry at the child's position for every locked child, so
    /// this array needs an entry for each such position.
    /// </summary>
    [Multiline]
    public string[] ricompensa;
    [Multiline]
    public string[] descrizioneEng;
    [Multiline]
    public string[] ricompensaEng;
    /// <summary>
    /// Position of the centred challenge; after every handled click it is clamped to
    /// 0..sfide.Length-1, but it can briefly sit one step outside that range during the click
    /// handling.
    /// </summary>
    public int indice;
    /// <summary>
    /// Slot targets: posSx and posDx are one step left and right of centre, posSSX and posDDx are
    /// used for every challenge two or more steps away.
    /// </summary>
    public Vector3 posDx;
    public Vector3 posDDx;
    public Vector3 posSx;
    public Vector3 posSSX;
    public Vector3 posCentro;
    /// <summary>
    /// scalaMax is the centre scale, scalaMedio the scale one step away, and scalaMin the scale for
    /// anything farther.
    /// </summary>
    public Vector3 scalaMax;
    public Vector3 scalaMedio;
    public Vector3 scalaMin;
    /// <summary>
    /// Seconds from launching a challenge to loading the match scene; it only counts down once
    /// diminuisciTimer is set.
    /// </summary>
    public float timerCambioLivello = 0.8f;
    public GameObject frecciaDx;
    public GameObject frecciaSx;
    public GameObject debugFreccia;
    public GameObject indietro;
    /// <summary>
    /// Lerp rate for the carousel; Update multiplies it by (1 + deltaTime) every frame, so it grows
    /// roughly exponentially until an arrow press restores copiaVelocita.
    /// </summary>
    public float velocita;
    /// <summary>
    /// Inspector value of velocita captured in Awake, used to restart the easing at its base speed
    /// on each arrow press.
    /// </summary>
    float copiaVelocita;
    /// <summary>
    /// Active scene objects captured once in Awake; on launch, Scambia is called on every one of
    /// them that carries a LerpIniziale.
    /// </summary>
    GameObject[] tutto;
    /// <summary>
    /// Set when a challenge is launched; it starts the countdown and blocks the alpha-only branch
    /// of Update.
    /// </summary>
    bool diminuisciTimer;
    public Color coloreCompletato;
    /// <summary>
    /// Found by name in Awake; its AudioSource is reused for both the level-change and the launch
    /// clips.
    /// </summary>
    GameObject audioSource;
    public AudioClip clipCambioLivello, clipAvviaSfida;
    /// <summary>
    /// Hold timer: while the mouse is held on an arrow it counts down, and once it reaches 0 the
    /// arrow fires on every frame until release resets it to 0.65.
    /// </summary>
    float timerino = 0.65f;//tasti frecce
    /// <summary>
    /// Offset added to a child's position to form its "Sfida" number; with aumentoI = 15, child 0
    /// reads Sfida16.
    /// </summary>
    public int aumentoI;

    void Awake()
    {
        audioSource = GameObject.Find("AudioBottoniMenu");

        // GetInt returns 0 for a missing key, so each guarded block runs once per device, on the
        // first Awake where its flag is absent, and then sets the flag.
        if (PlayerPrefs.GetInt("SbloccaSfideIniziali") == 0)
        {
            PlayerPrefs.SetInt("Sfida1", 0);
            PlayerPrefs.SetInt("Sfida2", 0);
            PlayerPrefs.SetInt("Sfida3", 0);
            PlayerPrefs.SetInt("Sfida4", 0);
            PlayerPrefs.SetInt("Sfida5", 0);

            PlayerPrefs.SetInt("Sfida6", 1);
            PlayerPrefs.SetInt("Sfida7", 1);
            PlayerPrefs.SetInt("Sfida8", 1);
            PlayerPrefs.SetInt("Sfida9", 1);
            PlayerPrefs.SetInt("Sfida10", 1);

            PlayerPrefs.SetInt("Sfida11", 1);
            PlayerPrefs.SetInt("Sfida12", 1);
            PlayerPrefs.SetInt("Sfida13", 1);
            PlayerPrefs.SetInt("Sfida14", 1);
            PlayerPrefs.SetInt("Sfida15", 1);

            PlayerPrefs.SetInt("Sfida16", 0);
            PlayerPrefs.SetInt("SbloccaSfideIniziali", 1);
        }
        // The blocks run in order and later ones overwrite earlier values; on a fresh install the
        // end result is 1–5 at 0, 6–15 at 1, 16–19 at 0, 20–25 at 1, 26–32 at 0, 33–35 at 1, 36–39
        // at 0, 40–45 at 1, 46–50 at 0, 51–55 at 1, 56–60 at 0 and 61–65 at 1.
        if (PlayerPrefs.GetInt("SbloccaSfideIniziali2") == 0)
        {

            PlayerPrefs.SetInt("Sfida16", 0);
            PlayerPrefs.SetInt("Sfida17", 0);
            PlayerPrefs.SetInt("Sfida18", 0);
            PlayerPrefs.SetInt("Sfida19", 0);

            PlayerPrefs.SetInt("Sfida20", 1);
            PlayerPrefs.SetInt("Sfida21", 1);
            PlayerPrefs.SetInt("Sfida22", 1);
            PlayerPrefs.SetInt("Sfida23", 1);
            PlayerPrefs.SetInt("Sfida24", 1);

            PlayerPrefs.SetInt("Sfida25", 1);
            PlayerPrefs.SetInt("Sfida26", 1);
            PlayerPrefs.SetInt("Sfida27", 1);
            PlayerPrefs.SetInt("Sfida28", 1);
            PlayerPrefs.SetInt("Sfida29", 1);
            PlayerPrefs.SetInt("Sfida30", 1);
            PlayerPrefs.SetInt("SbloccaSfideIniziali2", 1);
        }
        // Only acts when challenge 20 is already completed; on a fresh install Sfida20 was just
        // set to 1, so challenges 22–24 stay at 1.
        if (PlayerPrefs.GetInt("Aggiornamento1") == 0)
        {
            PlayerPrefs.SetInt("Aggiornamento1", 1);
            if (PlayerPrefs.GetInt("Sfida20") == 2)
            {
                PlayerPrefs.SetInt("Sfida22", 0);
                PlayerPrefs.SetInt("Sfida23", 0);
                PlayerPrefs.SetInt("Sfida24", 0);
            }
        }
        // Not guarded by a flag, so this check runs on every Awake and turns a stored 1 for
        // challenge 26 into 0 each time.
        if (PlayerPrefs.GetInt("Sfida26") == 1)
        {
            PlayerPrefs.SetInt("Sfida26", 0);
        }

        if (PlayerPrefs.GetInt("Aggiornamento1,4") == 0)
        {

            PlayerPrefs.SetInt("Sfida27", 0);
            PlayerPrefs.SetInt("Sfida28", 0);
            PlayerPrefs.SetInt("Sfida29", 0);
            PlayerPrefs.SetInt("Sfida30", 0);

            PlayerPrefs.SetInt("Sfida31", 1);
            PlayerPrefs.SetInt("Sfida32", 1);
            PlayerPrefs.SetInt("Sfida33", 1);
            PlayerPrefs.SetInt("Sfida34", 1);
            PlayerPrefs.SetInt("Sfida35", 1);
            PlayerPrefs.SetInt("Aggiornamento1,4", 1);
        }
        // Runs after the 1,4 block, so on a fresh install challenges 31 and 32 end at 0 while
        // 33–35 stay at 1.
        if (PlayerPrefs.GetInt("Aggiornamento1,5") == 0)
        {
            PlayerPrefs.SetInt("Aggiornamento1,5", 1);

            PlayerPrefs.SetInt("Sfida31", 0);
            PlayerPrefs.SetInt("Sfida32", 0);
        }

        if (PlayerPrefs.GetInt("Aggiornamento1,6") == 0)
        {

            PlayerPrefs.SetInt("Sfida36", 0);
            PlayerPrefs.SetInt("Sfida37", 0);
            PlayerPrefs.SetInt("Sfida38", 0);
            PlayerPrefs.SetInt("Sfida39", 0);

            PlayerPrefs.SetInt("Sfida40", 1);
            PlayerPrefs.SetInt("Sfida41", 1);
            PlayerPrefs.SetInt("Sfida42", 1);
            PlayerPrefs.SetInt("Sfida43", 1);
            PlayerPrefs.SetInt("Sfida44", 1);
            PlayerPrefs.SetInt("Sfida45", 1);
            PlayerPrefs.SetInt("Aggiornamento1,6", 1);
        }
        if (PlayerPrefs.GetInt("Aggiornamento2,5") == 0)
        {

            PlayerPrefs.SetInt("Sfida46", 0);
            PlayerPrefs.SetInt("Sfida47", 0);
            PlayerPrefs.SetInt("Sfida48", 0);
            PlayerPrefs.SetInt("Sfida49", 0);
            PlayerPrefs.SetInt("Sfida50", 0);

            PlayerPrefs.SetInt("Sfida51", 1);
            PlayerPrefs.SetInt("Sfida52", 1);
            PlayerPrefs.SetInt("Sfida53", 1);
            PlayerPrefs.SetInt("Sfida54", 1);
            PlayerPrefs.SetInt("Sfida55", 1);
            PlayerPrefs.SetInt("Aggiornamento2,5", 1);
        }
        if (PlayerPrefs.GetInt("Aggiornamento2,8") == 0)
        {

            PlayerPrefs.SetInt("Sfida56", 0);
            PlayerPrefs.SetInt("Sfida57", 0);
            PlayerPrefs.SetInt("Sfida58", 0);
            PlayerPrefs.SetInt("Sfida59", 0);
            PlayerPrefs.SetInt("Sfida60", 0);

            PlayerPrefs.SetInt("Sfida61", 1);
            PlayerPrefs.SetInt("Sfida62", 1);
            PlayerPrefs.SetInt("Sfida63", 1);
            PlayerPrefs.SetInt("Sfida64", 1);
            PlayerPrefs.SetInt("Sfida65", 1);
            PlayerPrefs.SetInt("Aggiornamento2,8", 1);
        }

        // Only active objects are returned, so anything inactive at this moment never receives
        // Scambia on launch.
        tutto = FindObjectsOfType<GameObject>();
        copiaVelocita = velocita;
        sfide = new GameObject[contenitoreSfide.transform.childCount];
        var i = 0;
        // Transform enumeration follows child order, so the hierarchy order of the children
        // decides which "Sfida" key each one reads.
        foreach (Transform child in contenitoreSfide.transform)
        {
            sfide[i] = child.gameObject;
            // A completed challenge gets coloreCompletato as the colour its LerpIniziale aims for;
            // any value other than 1 and 2 leaves it displayed normally.
            if (PlayerPrefs.GetInt("Sfida" + (i + aumentoI + 1).ToString()) == 2)
                sfide[i].GetComponent<LerpIniziale>().coloreFinale = coloreCompletato;

            if (PlayerPrefs.GetInt("Sfida" + (i + aumentoI + 1).ToString()) == 1) //Sfida bloccata
                ricompensa[i] = "Bloccata";

            // A locked challenge hides child 0, which is the TextMesh label used later for the
            // launch check, and shows child 1 instead.
            if (PlayerPrefs.GetInt("Sfida" + (i + aumentoI + 1).ToString()) == 1) //Sfida bloccata
            {
                sfide[i].transform.GetChild(0).gameObject.SetActive(false);
                sfide[i].transform.GetChild(1).gameObject.SetActive(true);
            }
            i++;
        }
    }

    /// <summary>
    /// Counts completed challenges among Sfida1..Sfida20 only, whatever aumentoI is; the thresholds
    /// mean at least 3, 10 and 15 completions, so a count of 10 reports the first two achievements.
    /// </summary>
    void Start()
    {
        var count = 0;

        for (var j = 1; j < 21; j++)
        {
            if (PlayerPrefs.GetInt("Sfida" + j.ToString()) == 2)
                count++;
        }
        if (count > 2)
            Social.ReportProgress("ACHIEVEMENT_ID_1", 100.0f, (bool success) =>{});

        if (count > 9)
            Social.ReportProgress("ACHIEVEMENT_ID_2", 100.0f, (bool success) =>{});

        if (count > 14)
            Social.ReportProgress("ACHIEVEMENT_ID_3", 100.0f, (bool success) =>{});
    }


    void Update()
    {

        // Editor-only reset: holding P wipes every PlayerPrefs key, so on the next Awake all the
        // one-shot seeding blocks run again.
        if (Application.isEditor && Input.GetKey("p"))
            PlayerPrefs.DeleteAll();


        // Compounding growth; at 60 fps each frame multiplies velocita by about 1.0167, which is
        // about 2.7 times after one second of frames.
        velocita += Time.deltaTime * velocita;

        // Runs every frame the button is held; only a hit on an object named like one of the
        // arrows drains the hold timer.
        if (Input.GetMouseButton(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject.name == frecciaDx.name || hit.collider.gameObject.name == frecciaSx.name)
                    timerino -= Time.deltaTime;
            }
        }
        if (Input.GetMouseButtonUp(0))
            timerino = 0.65f;

        // A fresh click, or a hold longer than 0.65 s, switches the carousel layout on through
        // evita and handles the hit below.
        if (Input.GetMouseButtonDown(0) || timerino <= 0)
        {
            contenitoreSfide.GetComponent<LerpIniziale>().evita = true;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // The raycast is evaluated first in every case, so hit is always filled; the collider
            // check means nothing happens when the ray hits nothing.
            if ((Physics.Raycast(ray, out hit) || timerino <= 0) && hit.collider != null)
            {
                // Arrows are matched by GameObject name, not by reference, so any collider with
                // the same name acts as that arrow.
                if (hit.collider.gameObject.name == frecciaDx.name)
                {
                    indice++;
                    velocita = copiaVelocita;
                    audioSource.GetComponent<AudioSource>().clip = clipCambioLivello;

                    // The move happens before the clamp further down, so the sound only plays for
                    // a real move; with 10 challenges and indice 9, a right press gives 10, plays
                    // nothing and is clamped back to 9.
                    if (indice <= sfide.Length - 1)
                        audioSource.GetComponent<AudioSource>().Play();
                }
                if (hit.collider.gameObject.name == frecciaSx.name)
                {
                    indice--;
                    velocita = copiaVelocita;
                    audioSource.GetComponent<AudioSource>().clip = clipCambioLivello;

                    if (indice >= 0)
                        audioSource.GetComponent<AudioSource>().Play();
                }
                // Hitting "Indietro" turns evita off, so Update stops moving the cards and
                // switches to the alpha-only branch.
                if (hit.collider.gameObject.name == "Indietro")
                {
                    contenitoreSfide.GetComponent<LerpIniziale>().evita = false;
                }
                // The label text of the centred challenge is used as the key suffix, so it must
                // equal the challenge number; launch is refused when that key holds 1 or when the
                // label is "!".
                if (hit.collider.gameObject.tag == "AvviaSfida" && PlayerPrefs.GetInt("Sfida" + sfide[indice].transform.GetChild(0).GetComponent<TextMesh>().text) != 1 && sfide[indice].transform.GetChild(0).GetComponent<TextMesh>().text != "!")
                {
                    if (Camera.main.GetComponent<LerpInizialeColoreCamera>() != null)
                        Camera.main.GetComponent<LerpInizialeColoreCamera>().Scambia();

                    if (audioSource != null)
                    {
                        audioSource.GetComponent<AudioSource>().clip = clipAvviaSfida;
                        audioSource.GetComponent<AudioSource>().Play();
                    }
                    contenitoreSfide.GetComponent<LerpIniziale>().evita = false;
                    // Stores the same 1-based number Awake uses, indice + 1 + aumentoI, as the
                    // challenge to play.
                    PlayerPrefs.SetInt("SfidaAttivata", indice + 1 + aumentoI);
                    // Detaching keeps the chosen card from being moved by its former parent, and
                    // halving its LerpIniziale speed makes it change more slowly than the others
                    // after Scambia.
                    sfide[indice].transform.parent = null;
                    sfide[indice].GetComponent<LerpIniziale>().velocita /= 2;
                    for (var k = 0; k < tutto.Length; k++)
                    {
                        if (tutto[k].GetComponent<LerpIniziale>() != null)
                            tutto[k].GetComponent<LerpIniziale>().Scambia();
                    }
                    // From here on the countdown runs and the alpha-only branch stays off.
                    diminuisciTimer = true;
                }
                // Clamping happens only inside a handled hit, which is why the arrow branches
                // above can see an out-of-range value.
                if (indice < 0)
                    indice = 0;


                if (indice > sfide.Length - 1)
                    indice = sfide.Length - 1;
            }
        }


        // Layout by offset d = l - indice: d = 0 goes to posCentro at scalaMax with full alpha; d
        // = ±1 goes to posSx/posDx at scalaMedio with sprite alpha 0.1, text alpha 0 and
        // coloreFinale alpha 0.8; d = ±2 goes to posSSX/posDDx at scalaMin with everything faded
        // and coloreFinale 0.6; anything farther shares the ±2 slot with coloreFinale 0.
        if (contenitoreSfide.GetComponent<LerpIniziale>().evita)
        {
            for (var l = 0; l < sfide.Length; l++)
            {

                if (l < indice)
                {
                    if (indice - l == 1)
                    {
                        // Colours ease 1.6 times faster than positions; with velocita 5 and
                        // deltaTime 0.02, the colour step is 0.16 of the remaining gap while the
                        // position step is 0.1. Lerp clamps t to 1, so a large velocita makes the
                        // cards snap.
                        sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = Color.Lerp(sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color, new Color(sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color.r, sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color.g, sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color.b, 0.1f), Time.deltaTime * velocita * 1.6f);
                        sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color = Color.Lerp(sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color, new Color(sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color.r, sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color.g, sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color.b, 0f), Time.deltaTime * velocita * 1.6f);
                        sfide[l].transform.position = Vector3.Lerp(sfide[l].transform.position, posSx, Time.deltaTime * velocita);
                        sfide[l].transform.localScale = Vector3.Lerp(sfide[l].transform.localScale, scalaMedio, Time.deltaTime * velocita);
                        sfide[l].GetComponent<LerpIniziale>().coloreFinale = new Color(sfide[l].GetComponent<LerpIniziale>().coloreFinale.r, sfide[l].GetComponent<LerpIniziale>().coloreFinale.g, sfide[l].GetComponent<LerpIniziale>().coloreFinale.b, 0.8f);
                    }

                    if (indice - l == 2)
                    {
                        sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = Color.Lerp(sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color, new Color(sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color.r, sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color.g, sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color.b, 0f), Time.deltaTime * velocita * 1.6f);
                        sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color = Color.Lerp(sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color, new Color(sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color.r, sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color.g, sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color.b, 0f), Time.deltaTime * velocita * 1.6f);
                        sfide[l].transform.position = Vector3.Lerp(sfide[l].transform.position, posSSX, Time.deltaTime * velocita);
                        sfide[l].transform.localScale = Vector3.Lerp(sfide[l].transform.localScale, scalaMin, Time.deltaTime * velocita);
                        sfide[l].GetComponent<LerpIniziale>().coloreFinale = new Color(sfide[l].GetComponent<LerpIniziale>().coloreFinale.r, sfide[l].GetComponent<LerpIniziale>().coloreFinale.g, sfide[l].GetComponent<LerpIniziale>().coloreFinale.b, 0.6f);
                    }
                    if (indice - l > 2)
                    {
                        sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color = Color.Lerp(sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color, new Color(sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color.r, sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color.g, sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color.b, 0f), Time.deltaTime * velocita * 1.6f);
                        sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = Color.Lerp(sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color, new Color(sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color.r, sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color.g, sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color.b, 0f), Time.deltaTime * velocita * 1.6f);
                        sfide[l].transform.position = Vector3.Lerp(sfide[l].transform.position, posSSX, Time.deltaTime * velocita);
                        sfide[l].transform.localScale = Vector3.Lerp(sfide[l].transform.localScale, scalaMin, Time.deltaTime * velocita);
                        sfide[l].GetComponent<LerpIniziale>().coloreFinale = new Color(sfide[l].GetComponent<LerpIniziale>().coloreFinale.r, sfide[l].GetComponent<LerpIniziale>().coloreFinale.g, sfide[l].GetComponent<LerpIniziale>().coloreFinale.b, 0f);
                    }

                }


                if (l > indice)
                {
                    if (indice - l == -1)
                    {
                        sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = Color.Lerp(sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color, new Color(sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color.r, sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color.g, sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color.b, 0.1f), Time.deltaTime * velocita * 1.6f);
                        sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color = Color.Lerp(sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color, new Color(sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color.r, sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color.g, sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color.b, 0f), Time.deltaTime * velocita * 1.6f);
                        sfide[l].transform.position = Vector3.Lerp(sfide[l].transform.position, posDx, Time.deltaTime * velocita);
                        sfide[l].transform.localScale = Vector3.Lerp(sfide[l].transform.localScale, scalaMedio, Time.deltaTime * velocita);
                        sfide[l].GetComponent<LerpIniziale>().coloreFinale = new Color(sfide[l].GetComponent<LerpIniziale>().coloreFinale.r, sfide[l].GetComponent<LerpIniziale>().coloreFinale.g, sfide[l].GetComponent<LerpIniziale>().coloreFinale.b, 0.8f);
                    }
                    if (indice - l == -2)
                    {
                        sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = Color.Lerp(sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color, new Color(sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color.r, sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color.g, sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color.b, 0f), Time.deltaTime * velocita * 1.6f);
                        sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color = Color.Lerp(sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color, new Color(sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color.r, sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color.g, sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color.b, 0f), Time.deltaTime * velocita * 1.6f);
                        sfide[l].transform.position = Vector3.Lerp(sfide[l].transform.position, posDDx, Time.deltaTime * velocita);
                        sfide[l].transform.localScale = Vector3.Lerp(sfide[l].transform.localScale, scalaMin, Time.deltaTime * velocita);
                        sfide[l].GetComponent<LerpIniziale>().coloreFinale = new Color(sfide[l].GetComponent<LerpIniziale>().coloreFinale.r, sfide[l].GetComponent<LerpIniziale>().coloreFinale.g, sfide[l].GetComponent<LerpIniziale>().coloreFinale.b, 0.6f);
                    }
                    if (indice - l < -2)
                    {
                        sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = Color.Lerp(sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color, new Color(sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color.r, sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color.g, sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color.b, 0f), Time.deltaTime * velocita * 1.6f);
                        sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color = Color.Lerp(sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color, new Color(sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color.r, sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color.g, sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color.b, 0f), Time.deltaTime * velocita * 1.6f);
                        sfide[l].transform.position = Vector3.Lerp(sfide[l].transform.position, posDDx, Time.deltaTime * velocita);
                        sfide[l].transform.localScale = Vector3.Lerp(sfide[l].transform.localScale, scalaMin, Time.deltaTime * velocita);
                        sfide[l].GetComponent<LerpIniziale>().coloreFinale = new Color(sfide[l].GetComponent<LerpIniziale>().coloreFinale.r, sfide[l].GetComponent<LerpIniziale>().coloreFinale.g, sfide[l].GetComponent<LerpIniziale>().coloreFinale.b, 0f);
                    }
                }


                if (l == indice)
                {
                    sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = Color.Lerp(sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color, new Color(sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color.r, sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color.g, sfide[l].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color.b, 1f), Time.deltaTime * velocita * 1.6f);
                    // The centre card eases more slowly than the side cards: position uses t
                    // divided by 1.4 and scale uses t halved, so with t = 0.1 it steps about 0.071
                    // and 0.05 of the remaining gap.
                    sfide[l].transform.position = Vector3.Lerp(sfide[l].transform.position, posCentro, Time.deltaTime * velocita / 1.4f);
                    sfide[l].transform.localScale = Vector3.Lerp(sfide[l].transform.localScale, scalaMax, Time.deltaTime * velocita / 2);
                    sfide[l].GetComponent<LerpIniziale>().coloreFinale = new Color(sfide[l].GetComponent<LerpIniziale>().coloreFinale.r, sfide[l].GetComponent<LerpIniziale>().coloreFinale.g, sfide[l].GetComponent<LerpIniziale>().coloreFinale.b, 1f);
                    sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color = Color.Lerp(sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color, new Color(sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color.r, sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color.g, sfide[l].transform.GetChild(0).gameObject.GetComponent<TextMesh>().color.b, 1f), Time.deltaTime * velocita * 1.6f);
                }
            }

            // Adds a further linear increase on top of the compounding at the start of Update, but
            // only while the layout is active.
            velocita += Time.deltaTime;
        }
        else
        {
            // While the layout is off, no back press has been registered and no launch is pending,
            // only the target alphas of coloreFinale are kept in line with the same distance
            // table; positions and scales are left alone.
            if (!indietro.GetComponent<TornaAlMenu>().preso && !diminuisciTimer)
            {
                for (var m = 0; m < sfide.Length; m++)
                {

                    if (m < indice)
                    {
                        if (indice - m == 1)
                            sfide[m].GetComponent<LerpIniziale>().coloreFinale = new Color(sfide[m].GetComponent<LerpIniziale>().coloreFinale.r, sfide[m].GetComponent<LerpIniziale>().coloreFinale.g, sfide[m].GetComponent<LerpIniziale>().coloreFinale.b, 0.8f);

                        if (indice - m == 2)
                            sfide[m].GetComponent<LerpIniziale>().coloreFinale = new Color(sfide[m].GetComponent<LerpIniziale>().coloreFinale.r, sfide[m].GetComponent<LerpIniziale>().coloreFinale.g, sfide[m].GetComponent<LerpIniziale>().coloreFinale.b, 0.6f);

                        if (indice - m > 2)
                            sfide[m].GetComponent<LerpIniziale>().coloreFinale = new Color(sfide[m].GetComponent<LerpIniziale>().coloreFinale.r, sfide[m].GetComponent<LerpIniziale>().coloreFinale.g, sfide[m].GetComponent<LerpIniziale>().coloreFinale.b, 0f);

                    }

                    if (m > indice)
                    {
                        if (indice - m == -1)
                            sfide[m].GetComponent<LerpIniziale>().coloreFinale = new Color(sfide[m].GetComponent<LerpIniziale>().coloreFinale.r, sfide[m].GetComponent<LerpIniziale>().coloreFinale.g, sfide[m].GetComponent<LerpIniziale>().coloreFinale.b, 0.8f);

                        if (indice - m == -2)
                            sfide[m].GetComponent<LerpIniziale>().coloreFinale = new Color(sfide[m].GetComponent<LerpIniziale>().coloreFinale.r, sfide[m].GetComponent<LerpIniziale>().coloreFinale.g, sfide[m].GetComponent<LerpIniziale>().coloreFinale.b, 0.6f);

                        if (indice - m < -2)
                            sfide[m].GetComponent<LerpIniziale>().coloreFinale = new Color(sfide[m].GetComponent<LerpIniziale>().coloreFinale.r, sfide[m].GetComponent<LerpIniziale>().coloreFinale.g, sfide[m].GetComponent<LerpIniziale>().coloreFinale.b, 0f);

                    }

                    if (m == indice)
                        sfide[m].GetComponent<LerpIniziale>().coloreFinale = new Color(sfide[m].GetComponent<LerpIniziale>().coloreFinale.r, sfide[m].GetComponent<LerpIniziale>().coloreFinale.g, sfide[m].GetComponent<LerpIniziale>().coloreFinale.b, 1f);
                }
            }
        }

        // Starts only after a launch; with the default 0.8 the scene loads about 0.8 s later.
        if (diminuisciTimer)
            timerCambioLivello -= Time.deltaTime;

        if (timerCambioLivello <= 0)
        {
            // Saves the carousel position under "IndiceTemp" before the scene change, because this
            // component's state does not survive the load.
            PlayerPrefs.SetInt("IndiceTemp", indice);
            Application.LoadLevel("PartitaSfida");
        }
    }
}
