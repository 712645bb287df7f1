using UnityEngine;
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Implements MPUpdateListener: SetupMultiplayer registers this grid with MultiplayerController,
/// which then delivers opponent scores through UpdateReceived; UpdateReceivedMenu is an empty
/// handler that only satisfies the interface.
/// </summary>
public class GrigliaDiGioco : MonoBehaviour, MPUpdateListener
{
    public bool perTests;
    //Se il gioco va a cronometro
    public bool aTempo;
    
    //Per poter giocare, serve il vostro input
    public bool accettaInput;
    /// <summary>
    /// True until the first scoring tap. While it is true, Update neither advances tempo nor calls
    /// Colora, so the board keeps its starting look. Resetta sets it back to true.
    /// </summary>
    public bool primo = true;
    /// <summary>
    /// Digit strings of the last tapped square, taken from the first and second characters of its
    /// name. Hittato concatenates them with shifted indices to build target names, so they must
    /// always be single characters from 0 to 8.
    /// </summary>
    public string x;
    public string y;
    /// <summary>
    /// Numeric copies of x and y. Hittato does its bounds arithmetic on these, and the Macchia
    /// timer and the end of a row animation reuse them when they call Hittato again later.
    /// </summary>
    private int xInt;
    private int yInt;
    //Quante volte ho cambiato..
    private int volte;
    /// <summary>
    /// Eight candidate target names filled by Hittato. Entries 0-3 are the orthogonal squares
    /// distanzaXY away and entries 4-7 the diagonal ones distanzaO away. EffettuaCambiamenti
    /// compares every square name against all eight.
    /// </summary>
    private string[] grigi;
    /// <summary>
    /// Squares indexed as [first name digit, second name digit], filled once in Start. Line checks,
    /// the row, column and Tutto bonuses and the nuke reach neighbours through it instead of
    /// searching children by name.
    /// </summary>
    private GameObject[,] quadrati;
    /// <summary>
    /// Found by name in Start. PrendiInput disables its GestisciLerp component on every scoring
    /// tap.
    /// </summary>
    public GameObject script;
    //Ogni mossa consente di avere delle caselle per il gioco che vengono attivate
    public int mosse;
    /// <summary>
    /// Start forces this off for the dark theme. When it is off, ColoriSfondo still changes pitch
    /// and indicator colour but leaves the camera background to the fallback branch.
    /// </summary>
    public bool cameraComeMoltiplicatore = true;
    /// <summary>
    /// Points earned per taken square. The ×2, ×4 and ×8 bonuses multiply it and Update clamps it
    /// to limiteMoltiplicatore. It falls back to 1 when the multiplier countdown runs out, and
    /// Resetta also sets it to 1.
    /// </summary>
    public int moltiplicatore;
    /// <summary>
    /// A long, so it can pass the int range; GestisciTantiPunti saves scores above 2,000,000,000 as
    /// strings. Online updates and the FB score path cast it to int.
    /// </summary>
    public long punti;
    /// <summary>
    /// Seconds since the first tap, advanced in Update and cleared by Resetta.
    /// </summary>
    public float tempo;
    /// <summary>
    /// Set by the Morte bonus. From then on Update keeps haiPerso true and accettaInput false, and
    /// PrendiInput ignores hits.
    /// </summary>
    private bool presoMorte;
    /// <summary>
    /// Colour targets used by Colora: possibili for Possibile squares, and presi for Preso squares
    /// (Preso2 squares get its inverse). Start compares each square's starting colour with defaults
    /// in challenge grids. bonus, malus and molti colour the quadratino indicator by kind of
    /// effect, and ColoriSfondo treats the malus colour as a signal to skip tinting.
    /// </summary>
    public Color possibili;
    public Color presi;
    public Color defaults;
    public Color bonus;
    public Color malus;
    public Color molti;
    //Queste variabili non verranno più modificate, sono le variabili base. Nel caso sto modificandole, salvarle in un'altra variabile
    [HideInInspector]
    public int distanzaXY;
    [HideInInspector]
    public int distanzaO;
    //Usato come indicatore
    public GameObject quadratino;
    /// <summary>
    /// Both indicators are moved to the tapped square through AumentaSempre.Resetta on every
    /// scoring tap. quadratino's colour also reports the kind of move, and Effetti copies the
    /// spinning square's rotation onto it.
    /// </summary>
    public GameObject quadratino2;
    //Usande per dare punti
    public GameObject piuUno;
    //Può cambiare
    public Vector3 scalaFinCollider;
    /// <summary>
    /// Read from the first child's BoxCollider in Start. Colora gives this size back to every
    /// square that is not a spread-out target, and Resetta applies it to all squares.
    /// </summary>
    [HideInInspector]
    public Vector3 scalaInizCollider;
    //Sprites vari
    public Sprite spriteBase;
    public Sprite spriteCol;
    public Sprite spriteRiga;
    public Sprite spriteTutto;
    public Sprite spriteMolti;
    public Sprite spriteNuke;
    public Sprite spriteMeno;
    public Sprite spriteCarro;
    public Sprite spriteQuad;
    public Sprite spriteUno;
    public Sprite spriteQuattro;
    public Sprite spriteBacchetta;
    public Sprite spriteOtto;
    public Sprite spriteMacchia;
    public Sprite spriteCambio;
    public Sprite spriteMezzo;
    public Sprite spriteMorte;
    //Se giocate con un tema impostato su scuro, questi sprite diventano attivi, quelli sopra, cioè quelli del tema chiaro, spariscono
    public Sprite spriteBaseS;
    public Sprite spriteColS;
    public Sprite spriteRigaS;
    public Sprite spriteTuttoS;
    public Sprite spriteMoltiS;
    public Sprite spriteNukeS;
    public Sprite spriteMenoS;
    public Sprite spriteCarroS;
    public Sprite spriteQuadS;
    public Sprite spriteUnoS;
    public Sprite spriteQuattroS;
    public Sprite spriteBacchettaS;
    public Sprite spriteOttoS;
    public Sprite spriteCambioS;
    public Sprite spriteMacchiaS;
    public Sprite spriteMezzoS;
    public Sprite spriteMorteS;
    //Probabilità di comparsa dei bonus. Più aumentano -> meno può comparire di Random
    public int possibilitaRiga;
    public int possibilitaColonna;
    public int possibilitaTutto;
    public int possibilitaMolti;
    public int possibilitaNuke;
    public int possibilitaMeno;
    public int possibilitaCarro;
    public int possibilitaQuad;
    public int possibilitaUno;
    public int possibilitaQuattro;
    public int possibilitaCambio;
    public int possibilitaBacchetta;
    public int possibilitaOtto;
    public int possibilitaMacchia;
    public int possibilitaMezzo;
    public int possibilitaMorte;
    /// <summary>
    /// Animation flags. cancCol and cancRig are set when a line is cleared and are cleared by
    /// Effetti once the rotation finishes. cancTT marks a Tutto clear, which changes the spin axis
    /// of the tapped square. cancNuke keeps Nuke rotating its collected squares every frame.
    /// </summary>
    public bool cancCol;
    public bool cancRig;
    public bool cancTT;
    public bool cancNuke;
    /// <summary>
    /// The square that started the current column or row animation. Effetti compares other squares'
    /// name digits with it, so it must stay non-null while its flag is set; Effetti nulls it when
    /// the animation ends.
    /// </summary>
    private GameObject tempOgCol;
    private GameObject tempOgRig;
    /// <summary>
    /// Clicks are ignored until this countdown, decreased in Update, drops to zero or below, which
    /// takes 0.75 seconds at normal time scale.
    /// </summary>
    private float attesaPrimaDiIniziare = .75f;
    [HideInInspector]
    public bool hittedR;
    [HideInInspector]
    public bool hittedC;
    /// <summary>
    /// concludi tells Nuke to end a running nuke rotation at once. It is set just before a new row,
    /// column or nuke effect calls Nuke, so the old squares are reset before new ones are rotated.
    /// </summary>
    [HideInInspector]
    public bool concludi;
    //Se è true il timer scende
    [HideInInspector]
    public bool scendiTimer;
    //Così è facile poter rendere il timer alternativo
    public float timerMoltiplicatore;
    /// <summary>
    /// copiaTimer holds the full multiplier duration read in Start. Each multiplier bonus refills
    /// timerMoltiplicatore from it. When the countdown goes below zero, Update refills it, stops
    /// the countdown and drops moltiplicatore to 1. With the default of 10, a ×2 taken with 3
    /// seconds left restarts the countdown at 10 seconds.
    /// </summary>
    [HideInInspector]
    public float copiaTimer;
    /// <summary>
    /// Number of taps the Carro effect lasts; copiaMosseCarro keeps the starting value so each
    /// Carro restarts the count.
    /// </summary>
    public int mosseCarro = 10;
    /// <summary>
    /// Enables ColoriSfondo's per-multiplier tints; with it off only the fallback branch runs,
    /// easing the background back to inizCamera.
    /// </summary>
    public bool abilitaColorSfondo;
    [HideInInspector]
    public Color inizCamera; 
    /// <summary>
    /// Counts how many Cambio bonuses have been taken; it is only incremented in the shown code.
    /// </summary>
    public int volteCambio;
    public float velocitaColorSfondo;
    /// <summary>
    /// Lerp rate for square colours: each frame moves Time.deltaTime * (velocitaColori - 1) of the
    /// way, so 8 at 60 fps covers about 12% of the remaining gap.
    /// </summary>
    public float velocitaColori = 8f;
    /// <summary>
    /// Per-multiplier tints that ColoriSfondo uses on the light theme, one for each power of two
    /// from 2 to 2048; the s variants below are the dark-theme counterparts.
    /// </summary>
    public Color colore2;
    public Color colore4;
    public Color colore8;
    public Color colore16;
    public Color colore32;
    public Color colore64;
    public Color colore128;
    public Color colore256;
    public Color colore512;
    public Color colore1024;
    public Color colore2048;
    //E colori noiosi
    public Color colore2s;
    public Color colore4s;
    public Color colore8s;
    public Color colore16s;
    public Color colore32s;
    public Color colore64s;
    public Color colore128s;
    public Color colore256s;
    public Color colore512s;
    public Color colore1024s;
    public Color colore2048s;
    //Usato nella NUKE
    private GameObject[] daDistruggereNuke;
    [HideInInspector]
    public int copiaMosseCarro;
    //Serve ai bonus sulle altre caselle, per effettuare scomparsa bonus
    [HideInInspector]
    public int[] durata;
    /// <summary>
    /// collidersBase is set by the Quad and Bacchetta bonuses to open every free square for the
    /// next tap. PrendiInput clears it at the start of each scoring tap. While it is set, the
    /// multiplier countdown and the tick sound are paused and targets keep the base collider size.
    /// </summary>
    [HideInInspector]
    public bool collidersBase;
    /// <summary>
    /// arcade marks the arcade mode: Start boosts odds for early games, loads custom colours and
    /// applies challenge rewards.
    /// </summary>
    public bool arcade;
    /// <summary>
    /// Number of Preso squares, recounted after each tap while contaCaselle is set. It gates the
    /// Bacchetta (above 19) and Cambio (above 16) spawns and the odds upgrade in PrendiInput (above
    /// 15).
    /// </summary>
    public int caselle;
    public AudioClip suonoBase;
    public AudioClip suonoBase2;
    public AudioClip suonoBase3;
    public AudioClip suonoNuke;
    public AudioClip suonoRC;
    public AudioClip suono2x;
    public AudioClip suonoQuad;
    public AudioClip suonoCerch;
    public AudioClip suonoMalus;
    public AudioClip suonoMorte;
    public AudioClip suonoCambio;
    private int durataMacchia;
    public AudioClip ticchettio;
    public AudioClip suonoFine;
    public AudioClip riprovaClip;
    public AudioSource audioPunti;
    public AudioSource audioTick;
    public AudioSource audioMoltiplicaz;
    public AudioSource audioBack;
    /// <summary>
    /// Set in Start when the Volume preference is 1; most Play calls check it first.
    /// </summary>
    public bool audioAttivi;
    /// <summary>
    /// EffettuaCambiamenti sets it before looking for targets and clears it when any square becomes
    /// a target. PrendiInput clears it again if a bonus left a Possibile square. The Morte bonus
    /// and the online clock reaching zero set it too.
    /// </summary>
    public bool haiPerso;
    /// <summary>
    /// Set by Bacchetta so that the next point where PrendiInput would call CreaRandom skips the
    /// call once and clears the flag.
    /// </summary>
    private bool saltaCreazioneRandom;
    [HideInInspector]
    public bool cancellataRigaColInx;
    //Va assegnato un colore di iniziale. Mi serve per mantenere il colore base nell'animazione iniziale.
    public Color[] coloreIniziale;
    /// <summary>
    /// Parallel arrays filled in Start in child order: index i of quadratoV, spriterendererV,
    /// boxcolliderV and coloreIniziale all describe the same square. Colora and EffettuaCambiamenti
    /// loop over them instead of calling GetComponent on every frame.
    /// </summary>
    private SpriteRenderer[] spriterendererV;
    private BoxCollider[] boxcolliderV;
    private GameObject[] quadratoV;
    /// <summary>
    /// Challenge grid. Start then replaces only the starting colours equal to defaults, so other
    /// preset colours survive.
    /// </summary>
    public bool sfida;
    public bool tutorial;
    /// <summary>
    /// New tutorial. Custom colours are not loaded, squares show their grey at once, and the
    /// floating label moves at 0.2 instead of 1.
    /// </summary>
    public bool tutorialNew;
    /// <summary>
    /// While any tut flag is set, Update calls PrendiInput on every frame, whether or not the mouse
    /// was pressed.
    /// </summary>
    public bool tut1;
    public bool tut2;
    public bool tut3;
    public bool tut4;
    public bool tut5;
    public bool tut6;
    public bool tut7;
    public bool tut8;
    public bool tut9;
    public bool tut10;
    public Transform pos1;
    public Transform pos2;
    public Transform pos3;
    /// <summary>
    /// When set, Start fills every durata slot with 10000. CreaRandom still writes 8, 10 or 12 into
    /// a slot when it places a new bonus there.
    /// </summary>
    public bool durataBonusUnlimited;
    /// <summary>
    /// Infinite mode. It loads a saved grid through SalvaGriglia when a saved multiplier exists and
    /// makes GestisciTantiPunti store the best and last big scores.
    /// </summary>
    public bool inf;
    /// <summary>
    /// Counts full lines cleared by the line checks; it is only incremented in the shown code.
    /// </summary>
    public int colRigCancellate;
    [HideInInspector]
    public bool haCancellatoPrimaRiga;
    /// <summary>
    /// Forces targets to keep scalaInizCollider in Colora instead of scalaFinCollider.
    /// </summary>
    public bool colliderTuttiUguali;
    /// <summary>
    /// Overlap mode. A taken square can become a target again (Possibile2) and then be taken twice
    /// (Preso2). Most tag updates have a separate branch for it in which Preso2 steps back to Preso
    /// instead of being cleared.
    /// </summary>
    public bool sovrapponi;
    /// <summary>
    /// Starts the score at 40 in Start.
    /// </summary>
    public bool sfida10attiva;

    /*ONLINE*/
    public bool partitaOnline;
    /// <summary>
    /// Set by SetupMultiplayer. MultiplayerUpdate needs it before it lets scendiTimer start the
    /// online clock or switch the status display.
    /// </summary>
    bool _multiplayerReady = false;
    string _myParticipantId;

    //DEBUG
    public GameObject debug;

    /*Grafica online*/
    //Avversario
    public TextMesh testoPuntiAvv;
    public TextMesh testoNomeAvv;
    //Mio 
    public TextMesh testoPuntiMio;
    public TextMesh testoNomeMio;
    //MioAvv
    public TextMesh testoTempo;
    //Fonts
    public Font vantaggio;
    public Font disvantaggio;
    public TextMesh stato;

    /// <summary>
    /// Created with room for every participant except this one; the shown code only allocates it.
    /// </summary>
    Dictionary<string, GrigliaDiGioco> _opponentScripts;
    List<byte> _updateMessage;

    public bool caselleComeMoltiplicatore = false;
    /// <summary>
    /// Copy of presi after Start's custom colour choices. ColoriSfondo restores presi from it when
    /// moltiplicatore is back to 1 and caselleComeMoltiplicatore is on.
    /// </summary>
    Color colorePresiCopia;
    /// <summary>
    /// tempoOnline is the online clock in seconds, starting at 60. MultiplayerUpdate counts it down
    /// and sets haiPerso when it reaches 0.
    /// </summary>
    [HideInInspector]
    public float tempoOnline = 60;
    /// <summary>
    /// Becomes true on the first opponent update and lets MultiplayerUpdate switch the status
    /// display once.
    /// </summary>
    bool avversarioInPartita = false;
    List<Participant> allPlayers;
    /// <summary>
    /// When false, the click path, the multiplier countdown and the tick sound stop, and Colora
    /// re-enables the colliders of taken squares. The Morte bonus clears it, and the bonus-choice
    /// click sets it back.
    /// </summary>
    public bool accettaTocchi = true;
    /// <summary>
    /// possibili2 is recomputed in Update on every frame as a blend of presi and possibili, and is
    /// the colour of Possibile2 targets.
    /// </summary>
    public Color possibili2;
    bool partiTimerOnline = false;
    bool attivatoStato2 = false;
    /// <summary>
    /// While set, a click on any bonus square activates it without a move. The multiplier countdown
    /// is paused and Colora enables every collider so any square can be hit.
    /// </summary>
    public bool scegliBonus = false;
    /// <summary>
    /// Upper bound on moltiplicatore, read from PlayerPrefs in Start (4096 when unset) and applied
    /// by Update on every frame.
    /// </summary>
    int limiteMoltiplicatore;
    /// <summary>
    /// World position of the last scoring tap, written before any bonus runs.
    /// </summary>
    public Vector3 posToccato;
    /// <summary>
    /// True while a Macchia square is live. Update then runs the Macchia countdown, and further
    /// taps on that square only add points.
    /// </summary>
    public bool presoMacchia;
    /// <summary>
    /// Length of a Macchia run in seconds. Start may raise it by 0.5 for each of two challenges,
    /// and copiaTimerMacchia holds the value Macchia refills it with.
    /// </summary>
    public float timerMacchia = 5;
    float copiaTimerMacchia;
    GameObject oggettoMacchia;
    public AudioSource audioMacchia;
    /// <summary>
    /// Recomputed by Colora and EffettuaCambiamenti: true when at least one square is tagged
    /// Preso2.
    /// </summary>
    public bool ceSovrapposto;
    /// <summary>
    /// When set, tempo only advances while mosse is above zero.
    /// </summary>
    public bool singoloSfida52;
    /// <summary>
    /// Counts bonus squares taken, including every Macchia tap.
    /// </summary>
    public int bonusAttivati;
    public bool usatoBonusResurrez;
    /// <summary>
    /// Skips the full-line checks after a tap when set.
    /// </summary>
    public bool nonCancellareRigheColPiene;
    /// <summary>
    /// Inspector switches: each scoring tap reports punti to the matching leaderboard while they
    /// are set.
    /// </summary>
    public bool mandaPunteggiINFINITO;
    public bool mandaPunteggiTEMPO;
    public bool mandaPunteggiLEGGENDE;

    // Start is called before the first frame update
    void Start()
    {
        // Start forces the legends report on; PrendiInput only sends it once punti exceeds
        // 1,000,000.
        mandaPunteggiLEGGENDE = true;
        // Macchia refills timerMacchia from this copy each time a Macchia run ends.
        copiaTimerMacchia = timerMacchia;
        // During a player's first six games (PartiteGiocate 0-5), arcade grids raise the odds of
        // five common bonuses; for example, a row chance of 4 becomes 10.
        if (arcade && PlayerPrefs.GetInt("PartiteGiocate") < 6)
        {
            possibilitaMolti += 6;
            possibilitaColonna += 6;
            possibilitaRiga += 6;
            possibilitaQuad += 6;
            possibilitaTutto += 4;
        }
        // GetInt and GetFloat return 0 for keys never written, so 0 counts as unset and is
        // replaced by 4096 and 10 seconds before both values are read back below.
        if (PlayerPrefs.GetInt("LimiteMoltiplicatore") == 0)
        {
            PlayerPrefs.SetInt("LimiteMoltiplicatore", 4096);
        }
        if (PlayerPrefs.GetFloat("DurataMoltiplicatore") == 0)
        {
            PlayerPrefs.SetFloat("DurataMoltiplicatore", 10);
        }
        timerMoltiplicatore = PlayerPrefs.GetFloat("DurataMoltiplicatore");
        limiteMoltiplicatore = PlayerPrefs.GetInt("LimiteMoltiplicatore");
        // On the dark theme the camera is not tinted by the multiplier.
        if (PlayerPrefs.GetString("TemaAttivato") == "Scuro")
        {
            cameraComeMoltiplicatore = false;
        }
        // This challenge starts the score at 40 instead of 0.
        if (sfida10attiva)
        {
            punti = 40;
        }
        // Children placed in the scene with light sprites are switched to their dark counterparts.
        // This must run before the field swap below, because it recognises each sprite by
        // comparing it with the light references still held in the fields.
        if (PlayerPrefs.GetString("TemaAttivato") == "Scuro")
        {
            foreach (Transform transforma in transform)
            {
                if (transforma.gameObject.GetComponent<SpriteRenderer>().sprite != spriteBase)
                {
                    if (transforma.gameObject.GetComponent<SpriteRenderer>().sprite == spriteMeno)
                    {
                        transforma.gameObject.GetComponent<SpriteRenderer>().sprite = spriteMenoS;
                    } 
                    if (transforma.gameObject.GetComponent<SpriteRenderer>().sprite == spriteCol)
                    {
                        transforma.gameObject.GetComponent<SpriteRenderer>().sprite = spriteColS;
                    }
                    if (transforma.gameObject.GetComponent<SpriteRenderer>().sprite == spriteRiga)
                    {
                        transforma.gameObject.GetComponent<SpriteRenderer>().sprite = spriteRigaS;
                    }
                    if (transforma.gameObject.GetComponent<SpriteRenderer>().sprite == spriteBacchetta)
                    {
                        transforma.gameObject.GetComponent<SpriteRenderer>().sprite = spriteBacchettaS;
                    }
                    if (transforma.gameObject.GetComponent<SpriteRenderer>().sprite == spriteCarro)
                    {
                        transforma.gameObject.GetComponent<SpriteRenderer>().sprite = spriteCarroS;
                    }
                    if (transforma.gameObject.GetComponent<SpriteRenderer>().sprite == spriteMolti)
                    {
                        transforma.gameObject.GetComponent<SpriteRenderer>().sprite = spriteMoltiS;
                    }
                    if (transforma.gameObject.GetComponent<SpriteRenderer>().sprite == spriteNuke)
                    {
                        transforma.gameObject.GetComponent<SpriteRenderer>().sprite = spriteNukeS;
                    }
                    if (transforma.gameObject.GetComponent<SpriteRenderer>().sprite == spriteOtto)
                    {
                        transforma.gameObject.GetComponent<SpriteRenderer>().sprite = spriteOttoS;
                    }
                    if (transforma.gameObject.GetComponent<SpriteRenderer>().sprite == spriteQuad)
                    {
                        transforma.gameObject.GetComponent<SpriteRenderer>().sprite = spriteQuadS;
                    }
                    if (transforma.gameObject.GetComponent<SpriteRenderer>().sprite == spriteQuattro)
                    {
                        transforma.gameObject.GetComponent<SpriteRenderer>().sprite = spriteQuattroS;
                    }
                    if (transforma.gameObject.GetComponent<SpriteRenderer>().sprite == spriteTutto)
                    {
                        transforma.gameObject.GetComponent<SpriteRenderer>().sprite = spriteTuttoS;
                    }
                    if (transforma.gameObject.GetComponent<SpriteRenderer>().sprite == spriteUno)
                    {
                        transforma.gameObject.GetComponent<SpriteRenderer>().sprite = spriteUnoS;
                    }
                    if (transforma.gameObject.GetComponent<SpriteRenderer>().sprite == spriteMacchia)
                    {
                        transforma.gameObject.GetComponent<SpriteRenderer>().sprite = spriteMacchiaS;
                    }
                    if (transforma.gameObject.GetComponent<SpriteRenderer>().sprite == spriteMezzo)
                    {
                        transforma.gameObject.GetComponent<SpriteRenderer>().sprite = spriteMezzoS;
                    }
                    if (transforma.gameObject.GetComponent<SpriteRenderer>().sprite == spriteMorte)
                    {
                        transforma.gameObject.GetComponent<SpriteRenderer>().sprite = spriteMorteS;
                    }
                    if (transforma.gameObject.GetComponent<SpriteRenderer>().sprite == spriteCambio)
                    {
                        transforma.gameObject.GetComponent<SpriteRenderer>().sprite = spriteCambioS;
                    }
                }
                // Base squares are switched after the bonus block. A square changed above now
                // holds an S sprite and no longer equals the light spriteBase.
                if (transforma.gameObject.GetComponent<SpriteRenderer>().sprite == spriteBase)
                {
                    transforma.gameObject.GetComponent<SpriteRenderer>().sprite = spriteBaseS;
                }
            }
        }
        // From here on the fields point at the dark sprites, so CreaRandom, AttivaEffetto and
        // every base-sprite test compare against the dark set.
        if (PlayerPrefs.GetString("TemaAttivato") == "Scuro")
        {
            spriteBase = spriteBaseS;
            spriteCol = spriteColS;
            spriteRiga = spriteRigaS;
            spriteBacchetta = spriteBacchettaS;
            spriteCarro = spriteCarroS;
            spriteMeno = spriteMenoS;
            spriteMolti = spriteMoltiS;
            spriteNuke = spriteNukeS;
            spriteOtto = spriteOttoS;
            spriteQuad = spriteQuadS;
            spriteQuattro = spriteQuattroS;
            spriteTutto = spriteTuttoS;
            spriteUno = spriteUnoS;
            spriteMacchia = spriteMacchiaS;
            spriteMezzo = spriteMezzoS;
            spriteMorte = spriteMorteS;
            spriteCambio = spriteCambioS;
        }
        // Clears the last big infinite-mode score that GestisciTantiPunti writes, so it only
        // describes the current game.
        PlayerPrefs.SetString("SalvataggioPuntiStringaInfUltima", "");
        // Custom taken and target colours are stored as three float channels each and are used
        // only after the matching Cambiato flag was set to 1.
        if (arcade && !tutorialNew)
        {
            if (PlayerPrefs.GetInt("CambiatoPresi") == 1)
            {
                presi = new Color(PlayerPrefs.GetFloat("ColorePresiR"), PlayerPrefs.GetFloat("ColorePresiG"), PlayerPrefs.GetFloat("ColorePresiB"));
            }
            if (PlayerPrefs.GetInt("CambiatoPossibili") == 1)
            {
                possibili = new Color(PlayerPrefs.GetFloat("ColorePossibiliR"), PlayerPrefs.GetFloat("ColorePossibiliG"), PlayerPrefs.GetFloat("ColorePossibiliB"));
            }
        }
        // The timed mode has its own colour keys, which end in T; when a grid is both arcade and
        // timed, these are read second and win.
        if (aTempo)
        {
            if (PlayerPrefs.GetInt("CambiatoPresiT") == 1)
            {
                presi = new Color(PlayerPrefs.GetFloat("ColorePresiRT"), PlayerPrefs.GetFloat("ColorePresiGT"), PlayerPrefs.GetFloat("ColorePresiBT"));
            }
            if (PlayerPrefs.GetInt("CambiatoPossibiliT") == 1)
            {
                possibili = new Color(PlayerPrefs.GetFloat("ColorePossibiliRT"), PlayerPrefs.GetFloat("ColorePossibiliGT"), PlayerPrefs.GetFloat("ColorePossibiliBT"));
            }
        }
        // Enables the recount of taken squares after each tap, which feeds caselle.
        contaCaselle = true;
        // Sound stays off unless Volume is exactly 1.
        if (PlayerPrefs.GetInt("Volume") == 1)
        {
            audioAttivi = true;
        } 
        // Challenges marked 2 add to bonus odds in arcade and timed games outside tutorials. The
        // checks run in this order, and some depend on earlier ones.
        if (arcade || aTempo)
        {
            if (!tutorial)
            {
                if (PlayerPrefs.GetInt("Sfida1") == 2)
                {
                    possibilitaCarro++;
                }
                if (PlayerPrefs.GetInt("Sfida2") == 2)
                {
                    possibilitaMolti++;
                }
                if (PlayerPrefs.GetInt("Sfida7") == 2)
                {
                    possibilitaRiga += 2;
                }
                if (PlayerPrefs.GetInt("Sfida8") == 2)
                {
                    possibilitaColonna += 2;
                }
                if (PlayerPrefs.GetInt("Sfida11") == 2)
                {
                    possibilitaNuke++;
                }
                if (PlayerPrefs.GetInt("Sfida5") == 2)
                {
                    // Sfida5 sets the ×4 chance to 1 instead of adding to it. PrendiInput later
                    // raises a value of exactly 1 to 5 once more than 15 squares are taken.
                    possibilitaQuattro = 1;
                }
                if (PlayerPrefs.GetInt("Sfida13") == 2)
                {
                    possibilitaBacchetta = 1;
                }
                if (PlayerPrefs.GetInt("Sfida15") == 2)
                {
                    possibilitaOtto = 1;
                }
                if (PlayerPrefs.GetInt("Sfida27") == 2)
                {
                    possibilitaMolti++;
                }
                if (PlayerPrefs.GetInt("Sfida28") == 2)
                {
                    possibilitaQuad++;
                }
                // These two add only when the Bacchetta chance is already positive, which depends
                // on Sfida13 above; with Sfida13, 31 and 35 all at 2 the chance ends at 3.
                if (PlayerPrefs.GetInt("Sfida31") == 2 && possibilitaBacchetta > 0)
                {
                    possibilitaBacchetta++;
                }
                if (PlayerPrefs.GetInt("Sfida35") == 2 && possibilitaBacchetta > 0)
                {
                    possibilitaBacchetta++;
                }
                if (PlayerPrefs.GetInt("Sfida36") == 2)
                {
                    possibilitaCarro++;
                }
                if (PlayerPrefs.GetInt("Sfida38") == 2)
                {
                    possibilitaMolti++;
                }
                if (PlayerPrefs.GetInt("Sfida41") == 2)
                {
                    possibilitaTutto += 2;
                }
                if (PlayerPrefs.GetInt("Sfida44") == 2)
                {
                    possibilitaNuke += 2;
                }
                // The same pattern for ×8: Sfida15 sets 1, then Sfida45 and Sfida55 add only if it
                // is positive, and Sfida65 below adds 2 regardless. With all four, the chance goes
                // 1, 2, 3, 5.
                if (PlayerPrefs.GetInt("Sfida45") == 2 && possibilitaOtto > 0)
                {
                    possibilitaOtto++;
                }
                if (PlayerPrefs.GetInt("Sfida54") == 2)
                {
                    possibilitaCarro++;
                }
                if (PlayerPrefs.GetInt("Sfida55") == 2 && possibilitaOtto > 0)
                {
                    possibilitaOtto++;
                }
                // Each of these two challenges lengthens the Macchia run by half a second.
                if (PlayerPrefs.GetInt("Sfida52") == 2)
                {
                    timerMacchia += 0.5f;
                }
                if (PlayerPrefs.GetInt("Sfida46") == 2)
                {
                    timerMacchia += 0.5f;
                }
                if (PlayerPrefs.GetInt("Sfida48") == 2)
                {
                    possibilitaMolti++;
                }
                if (PlayerPrefs.GetInt("Sfida56") == 2)
                {
                    possibilitaMolti++;
                }
                if (PlayerPrefs.GetInt("Sfida59") == 2)
                {
                    possibilitaQuattro++;
                }
                if (PlayerPrefs.GetInt("Sfida63") == 2)
                {
                    possibilitaCambio++;
                }
                if (PlayerPrefs.GetInt("Sfida64") == 2)
                {
                    possibilitaNuke += 2;
                }
                if (PlayerPrefs.GetInt("Sfida65") == 2)
                {
                    possibilitaOtto += 2;
                }
            }
        }
        // Offline grids accept input at once; online grids keep the inspector value.
        if (!partitaOnline)
        {
            accettaInput = true;
        }
        // durata is indexed by the numeric value of a square's two-digit name, so square 47 uses
        // slot 47; the largest name, 88, fits in 90 slots. EffettuaCambiamenti counts the slots
        // down once per call.
        durata = new int[90];
        if (durataBonusUnlimited)
        {
            for (int i = 0; i < durata.Length; i++)
            {
                durata[i] = 10000;
            }
        }
        // The Carro bonus restarts its tap count from this copy.
        copiaMosseCarro = mosseCarro;
        // 24 slots: the nuke collects at most the 5x5 block around the tapped square minus its
        // centre.
        daDistruggereNuke = new GameObject[24];
        //Recuperiamo i colori iniziali dalla main camera
        if (PlayerPrefs.GetString("TemaAttivato") == "Chiaro")
        {
            // inizCamera is the resting background that ColoriSfondo eases back to. It is read
            // from the camera on the light theme and from the TemaScuro component otherwise.
            inizCamera = Camera.main.backgroundColor;
        }
        else
        {
            inizCamera = Camera.main.GetComponent<TemaScuro>().coloreScuro;
        }
        // Snapshot of the multiplier duration after the preference has been applied.
        copiaTimer = timerMoltiplicatore;
        //Prendiamo i quadratini facendo un'assegnazione semplice
        quadrati = new GameObject[9,9];
        //Assegniamo il colore iniziale ai vari quadratini, gestiti dallo script gestisciLerp
        int colorInx = 0;
        // Sized for exactly 81 children. Every child must be named with two digits from 0 to 8,
        // because the loop below indexes quadrati and these arrays from the names and the child
        // count.
        coloreIniziale = new Color[81];
        quadratoV = new GameObject[81];
        boxcolliderV = new BoxCollider[81];
        spriterendererV = new SpriteRenderer[81];
        foreach (Transform quad in transform)
        {
            // A square named 47 is stored at quadrati[4,7]; Substring(0,1) and Substring(1,1) read
            // the two digits.
            quadrati[System.Convert.ToInt16(quad.name.Substring(0, 1)), System.Convert.ToInt16(quad.name.Substring(1, 1))] = quad.gameObject;
            if (PlayerPrefs.GetString("TemaAttivato") == "Chiaro")
            {
                // The light theme gives each square a grey between 0.935 and 0.96 on all three
                // channels, the dark theme one between 0.23 and 0.28, so neighbouring squares
                // differ slightly. Colora eases Default squares back to this colour.
                float randomColor = Random.Range(93.5f, 96);
                float randomColorDiviso = randomColor / 100;
                coloreIniziale[colorInx] = new Color(randomColorDiviso, randomColorDiviso, randomColorDiviso);
            }
            else
            {
                float randomColor = Random.Range(23f, 28f);
                float randomColorDiviso = randomColor / 100;
                coloreIniziale[colorInx] = new Color(randomColorDiviso, randomColorDiviso, randomColorDiviso);
            }
            // In the new tutorial, squares not meant to end as presi show their grey immediately
            // instead of fading in.
            if (tutorialNew)
            {
                if (quad.GetComponent<LerpIniziale>().coloreFinale != presi)
                {
                    quad.GetComponent<SpriteRenderer>().color = coloreIniziale[colorInx];
                }
            }
            // LerpIniziale's end colour becomes the random grey. Outside challenges this applies
            // to every square not preset to presi; in challenges only squares preset to defaults
            // are replaced.
            if (quad.GetComponent<LerpIniziale>() != null)
            {
                if (!sfida)
                {
                    if (quad.GetComponent<LerpIniziale>().coloreFinale != presi)
                    {
                        quad.GetComponent<LerpIniziale>().coloreFinale = coloreIniziale[colorInx];
                    }
                }
                else if (quad.GetComponent<LerpIniziale>().coloreFinale == defaults)
                {
                    quad.GetComponent<LerpIniziale>().coloreFinale = coloreIniziale[colorInx];
                }
            }
            // Fills the parallel caches at the same index as coloreIniziale, so index i always
            // refers to the same square.
            quadratoV[colorInx] = quad.gameObject;
            spriterendererV[colorInx] = quad.gameObject.GetComponent<SpriteRenderer>();
            boxcolliderV[colorInx] = quad.gameObject.GetComponent<BoxCollider>();
            colorInx++;
        }
        scalaInizCollider = transform.GetChild(0).GetComponent<BoxCollider>().size;
        //Inizializziamo le distanze
        distanzaXY = 3;
        distanzaO = 2;
        //6 per la croce, 4 per la x, e 8 totali!!
        grigi = new string[8];
        // Looked up by name once here and used by PrendiInput on every scoring tap.
        script = GameObject.Find("Script");
        // The indicator starts in the taken colour and returns to it on taps made while
        // moltiplicatore is 1.
        quadratino.GetComponent<SpriteRenderer>().color = presi;
        // Online grids register as listener and read the participant list before the first Update.
        if (partitaOnline)
        {
            SetupMultiplayer();
        }
        // In infinite mode, a stored multiplier means a saved grid exists, and SalvaGriglia
        // restores it.
        if (PlayerPrefs.GetInt("SalvataggioMoltiplicatore") != 0 && inf)
        {
            GetComponent<SalvaGriglia>().StartA();
        }
        // Kept before the white check below, so ColoriSfondo restores the colour the preferences
        // gave.
        colorePresiCopia = presi;
        // The taken colour follows the multiplier only when the player enabled that preference.
        if (PlayerPrefs.GetInt("ColoreCaselleComeMoltiplicatore") == 0)
        {
            caselleComeMoltiplicatore = false;
        }
        // Target squares are drawn slightly translucent.
        possibili.a = 0.784f;
        // A pure white taken colour is replaced with a light red. Update repeats this check on
        // every frame, because ColoriSfondo and the online path can assign presi again.
        if (presi.r == 1 && presi.g == 1 && presi.b == 1)
        {
            presi = new Color(1,0.31f ,0.31f ,255/255f);
        }
        // A non-empty RicominciaCon string restarts the game with that score and marks the
        // resurrection bonus as used. The key is emptied at once so it applies to one Start only,
        // while Ricominciato is written as 1.
        if (PlayerPrefs.GetString("RicominciaCon") != string.Empty)
        {
            punti = System.Convert.ToInt64(PlayerPrefs.GetString("RicominciaCon"));
            PlayerPrefs.SetString("RicominciaCon", string.Empty);
            usatoBonusResurrez = true;
            PlayerPrefs.SetInt("Ricominciato", 1);
        }
        // While Ricominciato stays 1, every Start marks the resurrection bonus as used.
        if (PlayerPrefs.GetInt("Ricominciato") == 1)
        {
            usatoBonusResurrez = true;
        }
    }

    /// <summary>
    /// Registers this grid as MultiplayerController's update listener, stores the local participant
    /// id and the player list, and sizes _opponentScripts for the other players. _multiplayerReady
    /// is set last, so MultiplayerUpdate only starts the clock after all of this is in place.
    /// </summary>
    private void SetupMultiplayer()
    {
        MultiplayerController.Instance.updateListener = this;
        _myParticipantId = MultiplayerController.Instance.GetMyParticipantId();
        allPlayers = MultiplayerController.Instance.GetAllPlayers();
        _opponentScripts = new Dictionary<string, GrigliaDiGioco>(allPlayers.Count - 1);
        _multiplayerReady = true;
    }

    /// <summary>
    /// Called from Update on every frame of an online match. It sends the score, starts and runs
    /// the 60-second clock, declares a loss at zero and refreshes the local score and time labels.
    /// </summary>
    private void MultiplayerUpdate()
    {
        // tempPuntiOnline holds the last score sent. An update goes out when punti changes, and on
        // every frame while the last sent value is 0, so a zero score keeps being announced until
        // points arrive; haiPerso travels with it.
        if (tempPuntiOnline != (int)punti || tempPuntiOnline == 0)
        {
            MultiplayerController.Instance.SendMyUpdate((int)punti, haiPerso);
            tempPuntiOnline = (int)punti;
        }
        // A status text of exactly one space sets scendiTimer, which starts the online clock
        // below.
        if (stato.text == " ")
        {
            scendiTimer = true;
        }
        // Switches the status display to its second state once, after the first opponent update
        // has arrived.
        if (_multiplayerReady == true && !attivatoStato2 && avversarioInPartita)
        {
            stato.GetComponent<StatoOnline>().stato2 = true;
            attivatoStato2 = true;
        }
        // The clock runs while ready and scendiTimer holds. Once it has moved off 60, the else
        // branch keeps it running even after the multiplier timeout clears scendiTimer.
        if (_multiplayerReady == true && scendiTimer)
        {
            tempoOnline -= Time.deltaTime;
        }
        else if (tempoOnline != 60)
        {
            tempoOnline -= Time.deltaTime;
        }
        // The clock is clamped at 0 and the local player is marked as having lost.
        if (tempoOnline <= 0)
        {
            tempoOnline = 0;
            haiPerso = true;
        }
        // N0 adds group separators and F0 shows whole seconds.
        testoPuntiMio.text = "" + punti.ToString("N0");
        testoTempo.text = "" + tempoOnline.ToString("F0");
    }

    public void UpdateReceivedMenu(bool prontoA)
    {
    }

    /// <summary>
    /// Handles an opponent update. It marks the opponent as present, refreshes both names and
    /// scores, and gives the vantaggio font and material to whoever leads. A tie counts as the
    /// local player leading, because only a strictly higher opponent score takes the first branch.
    /// </summary>
    public void UpdateReceived(string senderId, int puntiArrivati, bool perso)
    {
        avversarioInPartita = true;
        testoTempo.text = "" + tempoOnline.ToString("F0");
        testoPuntiAvv.text = "" + puntiArrivati.ToString("N0");
        testoNomeAvv.text = PlayerPrefs.GetString("NomeAvversario");
        testoPuntiMio.text = "" + punti.ToString("N0");
        testoNomeMio.text = (PlayGamesPlatform.Instance.GetUserDisplayName());
        // N0 uses the current culture's group separator; every comma is turned into a dot, so
        // 12,345 is shown as 12.345.
        testoPuntiAvv.text = testoPuntiAvv.GetComponent<TextMesh>().text.Replace(",", ".");
        testoPuntiMio.text = testoPuntiMio.GetComponent<TextMesh>().text.Replace(",", ".");
        // Fonts and materials are changed only when they differ from the target, so repeated
        // messages with the same leader leave them as they are.
        if (puntiArrivati > punti)
        {
            if (testoPuntiAvv.font != vantaggio)
            {
                testoPuntiAvv.font = vantaggio;
                testoPuntiAvv.gameObject.GetComponent<MeshRenderer>().sharedMaterial = vantaggio.material;
            }
            if (testoPuntiMio.font != disvantaggio)
            {
                testoPuntiMio.font = disvantaggio;
                testoPuntiMio.gameObject.GetComponent<MeshRenderer>().sharedMaterial = disvantaggio.material;
            }
        }
        else
        {
            if (testoPuntiAvv.font != disvantaggio)
            {
                testoPuntiAvv.font = disvantaggio;
                testoPuntiAvv.gameObject.GetComponent<MeshRenderer>().sharedMaterial = disvantaggio.material;
            }
            if (testoPuntiMio.font != vantaggio)
            {
                testoPuntiMio.font = vantaggio;
                testoPuntiMio.gameObject.GetComponent<MeshRenderer>().sharedMaterial = vantaggio.material;
            }
        }
    }

    /// <summary>
    /// Countdown for a live Macchia square, run from Update while presoMacchia is set. When
    /// timerMacchia goes below zero, the square becomes an ordinary taken square, Hittato builds
    /// targets from the xInt and yInt saved at the first Macchia tap, and the timer is refilled.
    /// </summary>
    void Macchia()
    {
        timerMacchia -= Time.deltaTime;
        if (timerMacchia < 0)
        {
            oggettoMacchia.GetComponent<SpriteRenderer>().sprite = spriteBase;
            oggettoMacchia.tag = "Preso";
            Hittato();
            timerMacchia = copiaTimerMacchia;
            presoMacchia = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Per-frame driver: it keeps presi valid, runs Macchia, clamps the multiplier, runs the
        // online clock, advances tempo, sends clicks to PrendiInput, recolours the board and
        // manages the tick sound and multiplier countdown. It also handles bonus choice and
        // animations. The pure white check repeats the one in Start because other code may assign
        // presi later.
        if (presi.r == 1 && presi.g == 1 && presi.b == 1)
        {
            presi = new Color(1, 0.31f, 0.31f, 255 / 255f);
        }
        // The Macchia countdown runs before input is handled, so a tap on the frame its timer ends
        // meets a square that is already taken.
        if (presoMacchia)
        {
            Macchia();
        }
        // While haiPerso is true and the FB session is logged in, each frame requests the app's
        // scores. For the entry whose user id equals FB.UserId, SetScore is called when the stored
        // score is below punti cast to int.
        if (haiPerso && FB.IsLoggedIn)
        {
            FB.API("/app/scores?fields=score,user.limit(30)", Facebook.HttpMethod.GET, result =>
            {
                var scoresList = Util.DeserializeScores(result.Text);
                foreach (var score in scoresList)
                {
                    var entry = (Dictionary<string, object>)score;
                    var user = (Dictionary<string, object>)entry["user"];

                    if (user["id"].ToString() == FB.UserId && System.Convert.ToInt32(entry["score"]) < (int)punti)
                    {
                        FacebookLogIn kk = new FacebookLogIn();
                        kk.SetScore((int)punti);
                    }
                }
            });
        }
        // Caps any multiplier bonus at the preference limit. With a limit of 4096, a ×2 on 4096
        // gives 8192, which drops back to 4096 here on the next frame.
        if (moltiplicatore > limiteMoltiplicatore)
        {
            moltiplicatore = limiteMoltiplicatore;
        }
        // Each channel of possibili2 is 25% presi and 75% possibili: with presi.r 1 and
        // possibili.r 0.2, (0.5 + 0.3) / 2 gives 0.4.
        float rr = (presi.r * 0.5f + possibili.r * 1.5f) / 2;
        float rg = (presi.g * 0.5f + possibili.g * 1.5f) / 2 ;
        float rb = (presi.b * 0.5f + possibili.b * 1.5f) / 2 ;
        possibili2 = new Color(rr, rg, rb, 1);
        // Online, presi is made opaque. A black taken colour is replaced by the one stored under
        // the ColorePresi keys before the online update runs.
        if (partitaOnline)
        {
            presi = new Color(presi.r, presi.g, presi.b, 1);
            if (presi.r == 0 && presi.g == 0 && presi.b == 0)
            {
                if (presi.a > 0)
                {
                    presi = new Color(PlayerPrefs.GetFloat("ColorePresiR"), PlayerPrefs.GetFloat("ColorePresiG"), PlayerPrefs.GetFloat("ColorePresiB"), presi.a);
                }
                else
                {
                    presi = new Color(PlayerPrefs.GetFloat("ColorePresiR"), PlayerPrefs.GetFloat("ColorePresiG"), PlayerPrefs.GetFloat("ColorePresiB"), 0.95f);
                }
            }
            MultiplayerUpdate();
            if (debug != null)
            {
                debug.GetComponent<TextMesh>().text = MultiplayerController.Instance.stato;
            }
        }
        // A value at or below 0, or above 2,000,000,000, is pinned to 2,000,000,000. On the next
        // frame the limit clamp above lowers it if limiteMoltiplicatore is smaller.
        if (moltiplicatore > 2000000000 || moltiplicatore <= 0)
        {
            moltiplicatore = 2000000000;
        }
        // Play time counts from the first scoring tap. In singoloSfida52 it counts only while
        // mosse is above zero.
        if (!primo)
        {
            if (singoloSfida52)
            {
                if (mosse > 0)
                {
                    tempo += Time.deltaTime;
                }
            }
            else
            {
                tempo += Time.deltaTime;
            }
        }
        // A click is handled only after the start delay and while both input flags allow it.
        if (Input.GetMouseButtonDown(0) && attesaPrimaDiIniziare <= 0 && accettaInput && accettaTocchi) 
        {
            PrendiInput();
        }
        // Tutorial steps drive PrendiInput on every frame, without a click.
        if (tut1 || tut2 || tut3 || tut4 || tut5 || tut6 || tut7 || tut8 || tut9 || tut10)
        {
            PrendiInput();
        }
        // Colora starts only after the first scoring tap, which leaves the opening fade to the
        // starting-colour scripts.
        if (!primo)
        {
            Colora();
        }
        // While the board is in play, a multiplier above 1 loops the tick sound. When the
        // multiplier is back to 1, the tick clip is replaced by the end sound and played once; the
        // clip test stops it from replaying every frame. Otherwise the source is paused.
        if (!collidersBase && !haiPerso && accettaTocchi)
        {
            if (moltiplicatore > 1)
            {
                //Suono del timer ticchettio
                if (!audioTick.isPlaying)
                {
                    if (audioAttivi)
                    {
                        audioTick.clip = ticchettio;
                        audioTick.Play();
                        audioTick.loop = true;
                    }
                }
            }
            else
            {
                if (audioTick.clip == ticchettio)
                {
                    if (audioAttivi)
                    {
                        audioTick.clip = suonoFine;
                        audioTick.loop = false;
                        audioTick.Play();
                    }
                }
            }
        }
        else
        {
            audioTick.Pause();
        }

        // The countdown uses unscaled time, so it ignores Time.timeScale. It pauses while the
        // whole board is open, while a bonus is being chosen, or while touches are off. Running
        // out resets moltiplicatore to 1.
        if (scendiTimer && !collidersBase && !scegliBonus && accettaTocchi)
        {
            timerMoltiplicatore -= Time.unscaledDeltaTime;
            if (timerMoltiplicatore < 0)
            {
                timerMoltiplicatore = copiaTimer;
                scendiTimer = false;
                moltiplicatore = 1;
            }
        }
        // Runs on every frame: ColoriSfondo eases colours, and Nuke advances a running nuke
        // rotation.
        ColoriSfondo();
        if (cancNuke)
        {
            Nuke();
        }
        // Counts the start delay down toward the point where clicks are accepted.
        if (attesaPrimaDiIniziare > 0)
        {
            attesaPrimaDiIniziare -= Time.deltaTime;
        }
        // Bonus-choice mode: a click on a bonus square fires its effect without a move, then turns
        // the mode and normal touches back on.
        if (scegliBonus && Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            Colora();
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // Only a square of this grid whose sprite is not the base sprite qualifies.
                if (hit.collider.gameObject.transform.parent != null && hit.collider.gameObject.transform.parent.gameObject == this.gameObject && hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite != spriteBase) 
                {
                    // Quad and Bacchetta are detected before AttivaEffetto runs, because it resets
                    // the tapped sprite to spriteBase and the bonus kind could no longer be read
                    // afterwards.
                    bool d = false;
                    if (hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite == spriteQuad)
                    {
                        d = true;
                    }
                    scegliBonus = false;
                    accettaTocchi = true;
                    bool f = false;
                    if (hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite == spriteBacchetta)
                    {
                        f = true;
                    }
                    // attivaPresi true: row, column and Tutto effects tag the chosen square Preso.
                    AttivaEffetto(hit.collider.gameObject, true);
                    // After a Bacchetta, every child of the grid, locked squares included, is
                    // tagged Possibile.
                    if (f)
                    {
                        foreach (Transform t in transform)
                        {
                            t.tag = "Possibile";
                        }
                    }
                    if (audioAttivi)
                    {
                        audioMoltiplicaz.Play();
                    }
                    // After a Quad, taken squares are retagged and every other unlocked square
                    // becomes a target; collidersBase then keeps the base collider size and pauses
                    // the countdown.
                    if (d)
                    {
                        foreach (Transform t in transform)
                        {
                            if (t.tag == "Preso" && sovrapponi)
                            {
                                t.tag = "Possibile2";
                            }
                            if (t.tag != "BloccoGriglia" && t.tag != "Preso")
                            {
                                t.tag = "Possibile";
                            }
                        }
                        collidersBase = true;
                    }
                }
            }
        }
        // Once Morte has been taken, the game stays lost and input stays off on every frame.
        if (presoMorte)
        {
            haiPerso = true;
            accettaInput = false;
        }
    }

    /// <summary>
    /// Runs at the start of every PrendiInput. Only above 2,000,000,000 points does it store the
    /// score as a string, which can hold values past the int range that PlayerPrefs.SetInt takes. A
    /// stored string that fails long.TryParse counts as 0, so any score above the threshold
    /// replaces it.
    /// </summary>
    void GestisciTantiPunti()
    {
        if (punti > 2000000000)
        {
            long puntiLeggendeInMemoria;
            long.TryParse(PlayerPrefs.GetString("SalvataggioPuntiStringa"), out puntiLeggendeInMemoria);
            long puntiInMemoria;
            long.TryParse(PlayerPrefs.GetString("SalvataggioPuntiStringaInf"), out puntiInMemoria);
            if (punti > puntiLeggendeInMemoria)
            {
                PlayerPrefs.SetString("SalvataggioPuntiStringa", "" + punti);
            }
            // Infinite mode also keeps its own best score and always overwrites the last score.
            if (inf)
            {
                if (punti > puntiInMemoria)
                {
                    PlayerPrefs.SetString("SalvataggioPuntiStringaInf", "" + gameObject.GetComponent<GrigliaDiGioco>().punti);
                }
                PlayerPrefs.SetString("SalvataggioPuntiStringaInfUltima", "" + gameObject.GetComponent<GrigliaDiGioco>().punti);
            }
        }
    }

    void Azione(bool vero)
    {
    }

    /// <summary>
    /// Handles one click or tutorial frame. It raycasts from the mouse and, for a tappable square,
    /// updates the credit counters and handles Macchia taps. It reports leaderboards, scores the
    /// tap, runs its bonus, spawns new bonuses, computes the next targets and checks for full
    /// lines, then places the floating label. Other colliders matter only when the hit object is
    /// named Riprova.
    /// </summary>
    public void PrendiInput()
    {
        // The big-score save runs before this tap's points are added, so it stores the score as it
        // stood after the previous tap.
        GestisciTantiPunti();
        //Raggio preso dalla camera dove avvengono tutti i noiosi calcoli e le associazioni
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        //Primo raycast
        RaycastHit hit;
        // hit.collider is tested as well, because with tut1 set the condition can pass with no
        // actual hit.
        if ((Physics.Raycast(ray, out hit) || tut1) && hit.collider != null)
        {
            // After Morte every hit is ignored.
            if (!presoMorte)
            {
                //Queste istruzioni le svolgo solo nel caso in cui il quadratino richiesto sia effettivamente cliccabile
                if (hit.collider.gameObject.tag == "Possibile" || hit.collider.gameObject.tag == "Possibile2")
                {
                    // Every 40 scoring taps earn a credit: the counter is reset once it passes 39.
                    PlayerPrefs.SetInt("MosseEffettuateTemp", PlayerPrefs.GetInt("MosseEffettuateTemp") + 1);
                    PlayerPrefs.SetInt("PuntiEffettuatiTemp", PlayerPrefs.GetInt("PuntiEffettuatiTemp") + moltiplicatore);
                    if (PlayerPrefs.GetInt("MosseEffettuateTemp") > 39)
                    {
                        PlayerPrefs.SetInt("MosseEffettuateTemp", 0);
                        PlayerPrefs.SetInt("Crediti", PlayerPrefs.GetInt("Crediti") + 1);
                    }
                    // Each tap adds moltiplicatore to a points counter. From 100,000 to 199,998 it
                    // pays 1 credit and resets, dropping the excess. At 199,999 or more it pays
                    // the counter divided by 100,000, rounded to the nearest integer by
                    // Convert.ToInt32, so 260,000 pays 3.
                    if (PlayerPrefs.GetInt("PuntiEffettuatiTemp") > 99999)
                    {
                        if (PlayerPrefs.GetInt("PuntiEffettuatiTemp") < 199999)
                        {
                            PlayerPrefs.SetInt("PuntiEffettuatiTemp", 0);
                            PlayerPrefs.SetInt("Crediti", PlayerPrefs.GetInt("Crediti") + 1);
                        }
                        else
                        {
                            // The float division keeps the fraction for rounding; integer division
                            // would truncate 2.6 to 2.
                            float crediti = PlayerPrefs.GetInt("PuntiEffettuatiTemp");
                            crediti = crediti / 100000;
                            PlayerPrefs.SetInt("Crediti", PlayerPrefs.GetInt("Crediti") + System.Convert.ToInt32(crediti));
                            PlayerPrefs.SetInt("PuntiEffettuatiTemp", 0);
                        }
                    }
                    // Macchia path: every tap on the live Macchia square scores and returns early.
                    // No move is counted, no bonus is spawned and no targets are recomputed until
                    // the Macchia timer ends.
                    if (hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite == spriteMacchia)
                    {
                        bonusAttivati++;
                        if (!presoMacchia)
                        {
                            // Only on the first Macchia tap: every other target loses its tag, so
                            // the Macchia square is the only tappable one. Its coordinates are
                            // stored for Hittato to use when the timer ends.
                            foreach (Transform transform in this.transform)
                            {
                                if (transform.tag == "Possibile" && transform.gameObject != hit.collider.gameObject)
                                {
                                    transform.tag = "Default";
                                }
                            }
                            oggettoMacchia = hit.collider.gameObject;
                            x = hit.collider.gameObject.name.Substring(0, 1);
                            y = hit.collider.gameObject.name.Substring(1, 1);
                            xInt = System.Convert.ToInt16(x);
                            yInt = System.Convert.ToInt16(y);
                        }
                        // The first tap plays the Macchia sound; later taps play one of the three
                        // point sounds at random.
                        if (!presoMacchia)
                        {
                            audioMacchia.Play();
                        }
                        else
                        {
                            int i = Random.Range(1, 4);
                            if (i == 1)
                            {
                                audioPunti.clip = suonoBase;
                            }
                            else if (i == 2)
                            {
                                audioPunti.clip = suonoBase2;
                            }
                            else if (i == 3)
                            {
                                audioPunti.clip = suonoBase3;
                            }
                            if (audioAttivi)
                            {
                                audioPunti.Play();
                            }
                        }
                        // Each Macchia tap adds the current multiplier, and the indicator turns
                        // yellow to mark the run.
                        presoMacchia = true;
                        punti += moltiplicatore;
                        quadratino.GetComponent<AumentaSempre>().Resetta(hit.collider.gameObject.transform.position);
                        quadratino2.GetComponent<AumentaSempre>().Resetta(hit.collider.gameObject.transform.position);
                        quadratino.GetComponent<SpriteRenderer>().color = Color.yellow;
                        //velocitaC = 2 quando muovo su, 1 quando muovo giù
                        piuUno.GetComponent<Moto>().velocitaC = 1;
                        if (tutorialNew)
                        {
                            piuUno.GetComponent<Moto>().velocitaC = 0.2f;
                        }
                        piuUno.GetComponent<TextMesh>().color = new Color(piuUno.GetComponent<TextMesh>().color.r, piuUno.GetComponent<TextMesh>().color.g, piuUno.GetComponent<TextMesh>().color.b, 1);
                        // y is the stored second digit. Squares with y below 5 get the label to
                        // the upper right and a positive Moto.x; others get it to the left with a
                        // negative x.
                        if (System.Convert.ToInt16(y) < 5)
                        {
                            piuUno.transform.position = new Vector3(hit.collider.gameObject.transform.position.x + 0.5f, 
                                hit.collider.gameObject.transform.position.y + 0.5f,
                                piuUno.transform.position.z);
                            if (piuUno.GetComponent<Moto>().x < 0)
                            {
                                piuUno.GetComponent<Moto>().x *= -1;
                            }
                        }
                        else
                        {
                            piuUno.transform.position = new Vector3(hit.collider.gameObject.transform.position.x - 1.2f,
                                hit.collider.gameObject.transform.position.y + 0.5f,
                                piuUno.transform.position.z);
                            if (piuUno.GetComponent<Moto>().x > 0)
                            {
                                piuUno.GetComponent<Moto>().x *= -1;
                            }
                        }
                        return;
                    }
                    // The legends board gets whole millions of the score before this tap is added:
                    // 3,500,000 reports 3. The other two boards get the raw score. Each scoring
                    // tap reports again while its flag is set.
                    long hh;
                    if (punti > 1000000 && mandaPunteggiLEGGENDE)
                    {
                        hh = punti / 1000000;
                        Social.ReportScore(hh, "LEADERBOARD_ID_LEGGENDE", (bool success) =>
                        {
                            // handle success or failure
                            Debug.Log(success ? "Reported score successfully" : "Failed to report score");
                        });
                    }
                    if (mandaPunteggiINFINITO)
                    {
                        Social.ReportScore(punti, "LEADERBOARD_ID_INFINITO", (bool success) =>
                        {
                            // handle success or failure
                            Debug.Log(success ? "Reported score successfully" : "Failed to report score");
                        });
                    }
                    if (mandaPunteggiTEMPO)
                    {
                        Social.ReportScore(punti, "LEADERBOARD_ID_TEMPO", (bool success) =>
                        {
                            // handle success or failure
                            Debug.Log(success ? "Reported score successfully" : "Failed to report score");
                        });
                        
                    }


                    // Stored before any bonus runs, so it is the tapped square's position even if
                    // an effect retags the board.
                    posToccato = hit.collider.transform.position;
                    // The Carro countdown runs only while the distances are not the normal 3. With
                    // copiaMosseCarro at 10, the tenth tap after a Carro drops the count to 0, and
                    // that tap's targets are computed with 3 and 2 again.
                    if (distanzaXY != 3)
                    {
                        mosseCarro--;
                    }
                    if (mosseCarro <= 0)
                    {
                        mosseCarro = copiaMosseCarro;
                        distanzaXY = 3;
                        distanzaO = 2;
                    }
                    // Cleared before any bonus runs, so only a Quad or Bacchetta taken on this tap
                    // reopens the whole board after Hittato.
                    if (collidersBase)
                    {
                        collidersBase = false;
                    }
                    // The indicator shows the taken colour only when no multiplier is active;
                    // ColoriSfondo tints it otherwise.
                    if (moltiplicatore == 1)
                    {
                        quadratino.GetComponent<SpriteRenderer>().color = presi;
                    }
                    // The label below shows punti minus this value, so it includes every bonus and
                    // line clear from this tap.
                    long puntiPrecedenti = punti;
                    quadratino.GetComponent<AumentaSempre>().Resetta(hit.collider.gameObject.transform.position);
                    quadratino2.GetComponent<AumentaSempre>().Resetta(hit.collider.gameObject.transform.position);
                    // Taps switch off the GestisciLerp component on the object found in Start.
                    script.GetComponent<GestisciLerp>().enabled = false;
                    // x and y must be set before AttivaEffetto and Hittato, which both read them
                    // through xInt and yInt.
                    x = hit.collider.gameObject.name.Substring(0, 1);
                    y = hit.collider.gameObject.name.Substring(1, 1);
                    xInt = System.Convert.ToInt16(x);
                    yInt = System.Convert.ToInt16(y);
                    // The tap itself is worth one multiplier. Row, column and full-line effects
                    // count this square again and then subtract one multiplier to balance it.
                    punti += moltiplicatore;
                    mosse++;
                    //Il quad preso diventa cliccabile
                    if (hit.collider.gameObject.tag == "Possibile")
                    {
                        // A Possibile square becomes Preso, and a Possibile2 square (taken before,
                        // in overlap mode) becomes Preso2. The tag must be set before
                        // AttivaEffetto so line effects count this square as taken.
                        hit.collider.gameObject.tag = "Preso";
                    }
                    else
                    {
                        hit.collider.gameObject.tag = "Preso2";
                    }
                    // From now on Update advances tempo and runs Colora.
                    primo = false;
                    //Verrà richiamata la funzione attivaEffetto nel caso in cui il quad cliccabile abbia al suo interno un sprite diverso dal base
                    if (hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite != spriteBase)
                    {
                        // The tag is already Preso, so attivaPresi keeps it taken after row,
                        // column or Tutto effects clear its line.
                        AttivaEffetto(hit.collider.gameObject, true);
                        bonusAttivati++;
                        if (audioAttivi)
                        {
                            audioMoltiplicaz.Play();
                        }
                    }
                    else
                    {
                        // Random.Range with int bounds excludes the upper bound, so this picks 1,
                        // 2 or 3, one per point sound.
                        int i = Random.Range(1, 4);
                        if (i == 1)
                        {
                            audioPunti.clip = suonoBase;
                        }
                        else if (i == 2)
                        {
                            audioPunti.clip = suonoBase2;
                        }
                        else if (i == 3)
                        {
                            audioPunti.clip = suonoBase3;
                        }
                        if (audioAttivi)
                        {
                            audioPunti.Play();
                        }
                    }
                    // caselle still holds the count from the previous tap here. Past 15 taken
                    // squares, chances of exactly 1 are raised: Bacchetta to 3, ×4 to 5 and ×8 to
                    // 3.
                    if (caselle > 15)
                    {
                        if (possibilitaBacchetta == 1)
                        {
                            possibilitaBacchetta += 2;
                        }
                        if (possibilitaQuattro == 1)
                        {
                            possibilitaQuattro += 4;
                        }
                        if (possibilitaOtto == 1)
                        {
                            possibilitaOtto += 2;
                        }
                    }
                    // A Bacchetta taken on this tap, or an earlier choice, skips this spawn once.
                    if (!saltaCreazioneRandom)
                    {
                        CreaRandom();
                    }
                    else
                    {
                        saltaCreazioneRandom = false;
                    }
                    // Targets are computed after the bonus, so a Carro taken on this tap already
                    // uses distance 1.
                    Hittato();
                    // A ×4 chance of exactly 3 is raised to 6, or to 8 with Sfida25, once past 18
                    // moves or 15 points.
                    if (possibilitaQuattro == 3)
                    {
                        if (mosse > 18 || punti > 15)
                        {
                            if (PlayerPrefs.GetInt("Sfida25") == 2)
                            {
                                possibilitaQuattro = 8;
                            }
                            else
                            {
                                possibilitaQuattro = 6;
                            }
                        }
                    }
                    // The line check runs after Hittato, and a clear calls Hittato again, so
                    // targets always reflect the cleared board.
                    if (!nonCancellareRigheColPiene)
                    {
                        if (!sovrapponi)
                        {
                            ControllaRigaColonnaPiena(hit.collider.gameObject);
                        }
                        else
                        {
                            ControllaRigaColonnaPienaSovrapposti(hit.collider.gameObject);
                        }
                    }
                    //velocitaC = 2 quando muovo su, 1 quando muovo giù
                    piuUno.GetComponent<Moto>().velocitaC = 1;
                    // Makes the label visible and sets its motion.
                    if (tutorialNew)
                    {
                        piuUno.GetComponent<Moto>().velocitaC = 0.2f;
                    }
                    piuUno.GetComponent<TextMesh>().color = new Color(piuUno.GetComponent<TextMesh>().color.r, piuUno.GetComponent<TextMesh>().color.g, piuUno.GetComponent<TextMesh>().color.b, 1);
                    if (System.Convert.ToInt16(y) < 5)
                    {
                        piuUno.transform.position = new Vector3(hit.collider.gameObject.transform.position.x + 0.5f,
                            hit.collider.gameObject.transform.position.y + 0.5f,
                            piuUno.transform.position.z);
                        if (piuUno.GetComponent<Moto>().x < 0)
                        {
                            piuUno.GetComponent<Moto>().x *= -1;
                        }
                    }
                    else
                    {
                        piuUno.transform.position = new Vector3(hit.collider.gameObject.transform.position.x - 1.2f,
                            hit.collider.gameObject.transform.position.y + 0.5f,
                            piuUno.transform.position.z);
                        if (piuUno.GetComponent<Moto>().x > 0)
                        {
                            piuUno.GetComponent<Moto>().x *= -1;
                        }
                    }
                    // A positive change gets a plus sign; a negative one already carries its
                    // minus. With multiplier 2 and a Meno bonus: +2 - 12 gives -10.
                    if (punti - puntiPrecedenti > 0)
                    {
                        piuUno.GetComponent<TextMesh>().text = "+" + (punti - puntiPrecedenti);
                    }
                    else
                    {
                        piuUno.GetComponent<TextMesh>().text = "" + (punti - puntiPrecedenti);
                    }
                    //Serve per far sparire i bonus dalla griglia dopo che è passata la mossa
                    if (collidersBase)
                    {
                        // After a Quad or Bacchetta on this tap, every unlocked square is opened.
                        // In overlap mode, Preso squares become Possibile2 and Preso2 squares stay
                        // taken.
                        foreach (Transform trans in transform)
                        {
                            if (!sovrapponi)
                            {
                                if (trans.tag != "Preso" && trans.tag != "BloccoGriglia")
                                {
                                    trans.tag = "Possibile";
                                }
                            }
                            else
                            {
                                if (trans.tag != "Preso2" && trans.tag != "BloccoGriglia")
                                {
                                    if (trans.tag == "Preso")
                                    {
                                        trans.tag = "Possibile2";
                                    } else
                                    {
                                        trans.tag = "Possibile";
                                    }
                                }
                            }
                        }
                    }
                    // Hittato may have declared a loss even though a bonus reopened squares; any
                    // Possibile square clears it again.
                    if (haiPerso)
                    {
                        foreach (Transform transform in this.transform)
                        {
                            if (transform.tag == "Possibile")
                            {
                                haiPerso = false;
                                break;
                            }
                        }
                    }
                    // Counts Preso squares only; Preso2 squares are not included.
                    if (contaCaselle)
                    {
                        caselle = 0;
                        foreach (Transform transform in this.transform)
                        {
                            if (transform.tag == "Preso")
                            {
                                caselle++;
                            }
                        }
                    }
                }
                else
                {
                    // The retry object restarts the game through RiavviaPartita once, resetting
                    // its rotation and playing the retry clip; the riavvia flag stops repeat
                    // clicks.
                    if (hit.collider.gameObject.name == "Riprova")
                    {
                        if (GetComponent<RiavviaPartita>() != null && !GetComponent<RiavviaPartita>().riavvia)
                        {
                            audioPunti.clip = riprovaClip;
                            audioPunti.Play();
                            GetComponent<RiavviaPartita>().riavvia = true;
                            GetComponent<RiavviaPartita>().riavviaA.transform.rotation = Quaternion.Euler(Vector3.zero);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Last score sent online; MultiplayerUpdate resends while it is 0.
    /// </summary>
    public int tempPuntiOnline;

    /// <summary>
    /// Set in Start; enables the recount of taken squares after each tap.
    /// </summary>
    public bool contaCaselle;

    /// <summary>
    /// Runs every frame after the first tap, and on clicks during bonus choice. It walks the cached
    /// arrays and, for each tag, eases the square's colour toward its target and sets its collider.
    /// It also refreshes ceSovrapposto and steps Effetti for every square while a row, column or
    /// nuke effect is active.
    /// </summary>
    public void Colora()
    {
        // Recomputed from scratch on each pass.
        ceSovrapposto = false;
        // The arrays are indexed in child order, and coloreIniziale[index] holds that same
        // square's grey.
        for (int index = 0; index < quadratoV.Length; index++)
        {
            //Invece di fare un do-while con tanto di for annidato,cosa comunque impossibile con il separatore '<', abbiamo semplicemente un array e il suo indice
            if (quadratoV[index].tag == "Preso2")
            {
                ceSovrapposto = true;
            }
            // Targets get the base collider size when the moves are one square apart, or every
            // square is open, or colliderTuttiUguali is set. Otherwise they get scalaFinCollider.
            if (quadratoV[index].tag == "Possibile" && spriterendererV[index].color != possibili)
            {
                if (distanzaO == 1 || collidersBase || colliderTuttiUguali)
                {
                    //Qui avviene effettivamente il cambiamento di colore, given il colore attuale, e il colore da raggingere
                    spriterendererV[index].color = Color.Lerp(spriterendererV[index].color, possibili, Time.deltaTime * (velocitaColori - 1));
                    boxcolliderV[index].enabled = true;
                    boxcolliderV[index].size = scalaInizCollider;
                }
                else
                {
                    spriterendererV[index].color = Color.Lerp(spriterendererV[index].color, possibili, Time.deltaTime * (velocitaColori - 1));
                    boxcolliderV[index].enabled = true;
                    boxcolliderV[index].size = scalaFinCollider;
                }
            }
            // Overlap targets ease toward possibili2, the mix of the taken and target colours, so
            // they differ from fresh targets.
            if (quadratoV[index].tag == "Possibile2" && spriterendererV[index].color != possibili)
            {
                if (distanzaO == 1 || collidersBase || colliderTuttiUguali)
                {
                    //Qui avviene effettivamente il cambiamento di colore, given il colore attuale, e il colore da raggingere
                    spriterendererV[index].color = Color.Lerp(spriterendererV[index].color, possibili2, Time.deltaTime * (velocitaColori - 1));
                    boxcolliderV[index].enabled = true;
                    boxcolliderV[index].size = scalaInizCollider;
                }
                else
                {
                    spriterendererV[index].color = Color.Lerp(spriterendererV[index].color, possibili2, Time.deltaTime * (velocitaColori - 1));
                    boxcolliderV[index].enabled = true;
                    boxcolliderV[index].size = scalaFinCollider;
                }
            }
            // Taken squares lose their collider while touches are accepted and keep it when
            // touches are off.
            if (quadratoV[index].tag == "Preso")
            {
                if (spriterendererV[index].color != presi || boxcolliderV[index].enabled)
                {
                    spriterendererV[index].color = Color.Lerp(spriterendererV[index].color, presi, Time.deltaTime * (velocitaColori - 1));
                    if (accettaTocchi)
                    {
                        boxcolliderV[index].enabled = false;
                    }
                    else
                    {
                        boxcolliderV[index].enabled = true;
                    }
                    boxcolliderV[index].size = scalaInizCollider;
                }
            }
            // Double-taken squares ease toward the inverse of presi, so (1, 0.31, 0.31) leads to
            // (0, 0.69, 0.69), and never take clicks.
            if (quadratoV[index].tag == "Preso2")
            {
                if (spriterendererV[index].color != presi || boxcolliderV[index].enabled)
                {
                    spriterendererV[index].color = Color.Lerp(spriterendererV[index].color, new Color(1 - presi.r, 1 - presi.g, 1 - presi.b, presi.a), Time.deltaTime * (velocitaColori - 1));
                    boxcolliderV[index].enabled = false;
                    boxcolliderV[index].size = scalaInizCollider;
                }
            }
            // Empty squares ease back to their own grey and take clicks only during bonus choice.
            if (quadratoV[index].tag == "Default" || quadratoV[index].tag == "NonFarciComparireBonus")
            {
                if (spriterendererV[index].color != coloreIniziale[index] || boxcolliderV[index].enabled)
                {
                    spriterendererV[index].color = Color.Lerp(spriterendererV[index].color, coloreIniziale[index], Time.deltaTime * (velocitaColori - 1));
                    if (scegliBonus)
                    {
                        boxcolliderV[index].enabled = true;
                    }
                    else
                    {
                        boxcolliderV[index].enabled = false;
                    }
                    boxcolliderV[index].size = scalaInizCollider;
                }
            }
            if (quadratoV[index].tag == "Default2")
            {
                if (spriterendererV[index].color != coloreIniziale[index] || boxcolliderV[index].enabled)
                {
                    spriterendererV[index].color = Color.Lerp(spriterendererV[index].color, coloreIniziale[index], Time.deltaTime * (velocitaColori - 1));
                    if (scegliBonus)
                    {
                        boxcolliderV[index].enabled = true;
                    }
                    else
                    {
                        boxcolliderV[index].enabled = false;
                    }
                    boxcolliderV[index].size = scalaInizCollider;
                }
            }
            // During bonus choice every collider is on, whatever the tag, so any bonus square can
            // be hit.
            if (scegliBonus)
            {
                boxcolliderV[index].enabled = true;
            }
            // Animations advance here square by square while a row, column or nuke effect is
            // active.
            if (cancCol || cancRig || cancNuke)
            {
                Effetti(quadratoV[index].transform);
            }
        }
    }

    /// <summary>
    /// Fills grigi with the names of the eight squares reachable from xInt and yInt, then retags
    /// the board through EffettuaCambiamenti. x, y, xInt and yInt must already describe the current
    /// square. Line clears, the Macchia timer and the end of a row animation call this again with
    /// the same values, and each call also counts bonus lifetimes down.
    /// </summary>
    public void Hittato()
    {
        //I due grigi[0], grigi[1], sono i due Grigi su e giù, a seconda della distanza
        if (xInt - distanzaXY >= 0)
        {
            // int + string concatenates: from square 44 with distance 3, (4 - 3) + "4" gives "14".
            // Each guard writes an empty string when its test fails.
            grigi[0] = (xInt - distanzaXY) + y;
        }
        else
        {
            grigi[0] = string.Empty;
        }
        if (xInt + distanzaXY <= 8)
        {
            grigi[1] = (xInt + distanzaXY) + y;
        }
        else
        {
            grigi[1] = string.Empty;
        }
        if (yInt + distanzaXY <= 8)
        {
            grigi[2] = x + (yInt + distanzaXY);
        }
        else
        {
            grigi[2] = string.Empty;
        }
        if (yInt - distanzaXY >= 0)
        {
            grigi[3] = x + (yInt - distanzaXY);
        }
        else
        {
            grigi[3] = string.Empty;
        }
        // Diagonals use distanzaO on both axes: from 44 with 2 they give 22, 26, 66 and 62.
        if ((yInt - distanzaO >= 0 && xInt - distanzaO >= 0))
        {
            grigi[4] = (xInt - distanzaO) + "" + (yInt - distanzaO);
        }
        else
        {
            grigi[4] = string.Empty;
        }
        if ((yInt + distanzaO <= 8) && (xInt - distanzaO >= 0))
        {
            grigi[5] = (xInt - distanzaO) + "" + (yInt + distanzaO);
        }
        else
        {
            grigi[5] = string.Empty;
        }
        if ((yInt + distanzaO <= 8) && (xInt + distanzaO <= 8))
        {
            grigi[6] = (xInt + distanzaO) + "" + (yInt + distanzaO);
        }
        else
        {
            grigi[6] = string.Empty;
        }
        if ((yInt - distanzaO <= 8) && (xInt + distanzaO >= 0))
        {
            grigi[7] = (xInt + distanzaO) + "" + (yInt - distanzaO);
        }
        else
        {
            grigi[7] = string.Empty;
        }
        // Retagging happens only after all eight names are ready.
        EffettuaCambiamenti();
    }

    /// <summary>
    /// Declares a loss first, then clears it when any square becomes a target. Each square is
    /// compared with the eight names: a match becomes a target, and any other square that is not
    /// taken or protected returns to Default. Every square with a bonus sprite loses one unit of
    /// lifetime per call.
    /// </summary>
    private void EffettuaCambiamenti()
    {
        // Stays true when no name matches an open square, which ends the game.
        haiPerso = true;
        ceSovrapposto = false;
        //Primo controllo per attivare la funzione solo se abbiamo toccato qualcosa
        if (!sovrapponi)
        {
            // Normal mode: taken and locked squares never become targets.
            for (int euro = 0; euro < quadratoV.Length; euro++)
            {
                if (quadratoV[euro].tag == "Preso2")
                {
                    ceSovrapposto = true;
                }
                for (int calcolatore = 0; calcolatore < grigi.Length; calcolatore++)
                {
                    // A name match makes the square a target unless it is taken or locked, and
                    // break stops the scan for this square. Earlier names that did not match
                    // already reset it to Default, and the match overrides that.
                    if (quadratoV[euro].name == grigi[calcolatore])
                    {
                        if (quadratoV[euro].tag != "Preso" && quadratoV[euro].tag != "BloccoGriglia")
                        {
                            quadratoV[euro].tag = "Possibile";
                            haiPerso = false;
                        }
                        break;
                    }
                    // A square that is not taken, not Default2 and not locked drops to Default,
                    // which clears the previous tap's targets.
                    if (quadratoV[euro].tag != "Preso" && quadratoV[euro].tag != "Default2" && quadratoV[euro].tag != "BloccoGriglia")
                    {
                            quadratoV[euro].tag = "Default";
                    }
                }
                //Idea: Uso gli spriteRenderer in un array. Stoccaggio di questi dati nel gioco.
                if (spriterendererV[euro].sprite != spriteBase)
                {
                    // Square 47's bonus uses durata[47]. A bonus placed with 12 loses one on the
                    // same tap's Hittato and is removed on the twelfth call, after which the slot
                    // is refilled to 12. Extra Hittato calls from line clears also count.
                    durata[System.Convert.ToInt16(quadratoV[euro].name)] -= 1;
                    if (durata[System.Convert.ToInt16(quadratoV[euro].name)] <= 0)
                    {
                        spriterendererV[euro].sprite = spriteBase;
                        durata[System.Convert.ToInt16(quadratoV[euro].name)] = 12;
                    }
                }
            }
        }
        else
        {
            // Overlap mode: a taken square that matches becomes Possibile2, and a double-taken or
            // locked one stays as it is.
            for (int colo = 0; colo < quadratoV.Length; colo++)
            {
                for (int calcolatore = 0; calcolatore < grigi.Length; calcolatore++)
                {
                    // The same match-then-break scan as in normal mode.
                    if (quadratoV[colo].name == grigi[calcolatore])
                    {
                        if (quadratoV[colo].tag != "Preso2" && quadratoV[colo].tag != "BloccoGriglia")
                        {
                            if (quadratoV[colo].tag == "Preso")
                            {
                                quadratoV[colo].tag = "Possibile2";
                            }
                            else
                            {
                                quadratoV[colo].tag = "Possibile";
                            }
                            haiPerso = false;
                        }
                        break;
                    }
                    // Overlap targets from the previous tap that are not offered again return to
                    // Preso.
                    if (quadratoV[colo].tag == "Possibile2")
                    {
                        quadratoV[colo].tag = "Preso";
                    }
                    // Preso2 squares are kept here too, so a double-taken square survives
                    // retagging.
                    if (quadratoV[colo].tag != "Preso" && quadratoV[colo].tag != "Default2" && quadratoV[colo].tag != "BloccoGriglia" && quadratoV[colo].tag != "Preso2")
                    {
                        quadratoV[colo].tag = "Default";
                    }
                }
                //Idea: Uso gli spriteRenderer in un array. Stoccaggio di questi dati nel gioco.
                if (spriterendererV[colo].sprite != spriteBase)
                {
                    durata[System.Convert.ToInt16(quadratoV[colo].name)] -= 1;
                    if (durata[System.Convert.ToInt16(quadratoV[colo].name)] <= 0)
                    {
                        spriterendererV[colo].sprite = spriteBase;
                        durata[System.Convert.ToInt16(quadratoV[colo].name)] = 12;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Checks the two lines through the tapped square for normal mode. The first loop holds the
    /// first name digit fixed, the second loop the second digit. A line whose nine squares are all
    /// Preso is cleared for points and its rotation is started. With multiplier 1, completing one
    /// line shows +9: the tap gives 1, the clear 9, minus 1 for the tapped square counted twice.
    /// </summary>
    private void ControllaRigaColonnaPiena(GameObject oggetto)
    {
        // Counts the lines cleared on this tap; two set cancellataRigaColInx.
        int charCancellati = 0;
        //Controllo della colonna
        bool isCancellata = true;
        // The line is full only if all nine squares are Preso; the first miss stops the scan.
        for (int varC = 0; varC < 9; varC++)
        {
            if (quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), varC].tag != "Preso")
            {
                isCancellata = false;
                break;
            }
        }
        if (isCancellata)
        {
            // Flags a clear on the line whose first digit is 0.
            if (oggetto.name.Substring(0, 1) == "0")
            {
                haCancellatoPrimaRiga = true;
            }
            charCancellati++;
            audioMoltiplicaz.clip = suonoRC;
            audioMoltiplicaz.Play();
            colRigCancellate++;
            quadratino.GetComponent<SpriteRenderer>().color = bonus;
            // A row animation already running has its rotations reset before this one starts.
            if (cancRig)
            {
                foreach (Transform moz in transform)
                {
                    moz.rotation = Quaternion.Euler(Vector3.zero);
                }
            }
            // A running nuke is ended at once, so its squares are reset before the board changes
            // again.
            if (cancNuke)
            {
                concludi = true;
                Nuke();
            }
            // Each taken square pays one multiplier and is reset to Default2, which
            // EffettuaCambiamenti leaves alone when the square is not a target.
            for (int varC = 0; varC < 9; varC++)
            {
                if (quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), varC].tag == "Preso")
                {
                    punti += moltiplicatore;
                }
                quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), varC].transform.rotation = Quaternion.Euler(Vector3.zero);
                quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), varC].tag = "Default2";
            }
            // Targets are recomputed against the cleared line.
            Hittato();
            // The tapped square is made taken again before the second check. A full row and column
            // crossing at this square can therefore both clear on one tap, giving +17 with
            // multiplier 1.
            oggetto.GetComponent<SpriteRenderer>().sprite = spriteBase;
            oggetto.tag = "Preso";
            punti -= moltiplicatore;
            cancRig = true;
            tempOgRig = oggetto;
        }
        //Controllo della riga
        isCancellata = true;
        // Second line: all nine squares sharing the tapped square's second digit.
        for (int varR = 0; varR < 9; varR++)
        {
            if (quadrati[varR, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].tag != "Preso")
            {
                isCancellata = false;
                break;
            }
        }
        // The same clear as above, for the second line; it starts the column animation.
        if (isCancellata)
        {
            charCancellati++;
            audioMoltiplicaz.clip = suonoRC;
            audioMoltiplicaz.Play();
            colRigCancellate++;
            quadratino.GetComponent<SpriteRenderer>().color = bonus;
            //Ripristino la rotazione se già cancellato riga
            if (cancCol)
            {
                foreach (Transform moz in transform)
                {
                    moz.rotation = Quaternion.Euler(Vector3.zero);
                }
            }
            if (cancNuke)
            {
                concludi = true;
                Nuke();
            }
            // Only taken squares are cleared here; the check above has already ensured that all
            // nine are taken.
            for (int varR = 0; varR < 9; varR++)
            {
                if (quadrati[varR, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].tag == "Preso")
                {
                    punti += moltiplicatore;
                    quadrati[varR, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].transform.rotation = Quaternion.Euler(Vector3.zero);
                    quadrati[varR, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].tag = "Default2";
                }
            }
            // The tapped square is set back to taken before Hittato, so the new targets are
            // computed with it counted as taken.
            oggetto.GetComponent<SpriteRenderer>().sprite = spriteBase;
            oggetto.tag = "Preso";
            Hittato();
            punti -= moltiplicatore;
            tempOgCol = oggetto;
            cancCol = true;
        }
        // Both lines cleared on one tap.
        if (charCancellati > 1)
        {
            cancellataRigaColInx = true;
        }
    }

    /// <summary>
    /// Overlap-mode version of the line check. A line counts as full when every square is Preso or
    /// Possibile2, or when every square is Preso2. Taken squares pay one multiplier each, and a
    /// Preso2 square steps back to Preso instead of being cleared.
    /// </summary>
    private void ControllaRigaColonnaPienaSovrapposti(GameObject oggetto)
    {
        int charCancellati = 0;
        //Controllo della colonna
        bool isCancellata = true;
        // First test: each square is taken once or currently offered as an overlap target.
        for (int varC = 0; varC < 9; varC++)
        {
            if (quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), varC].tag != "Preso" && quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), varC].tag != "Possibile2")
            {
                isCancellata = false;
                break;
            }
        }
        // Second test, tried only if the first fails: every square is double-taken.
        if (!isCancellata)
        {
            isCancellata = true;
            for (int varC = 0; varC < 9; varC++)
            {
                if (quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), varC].tag != "Preso2")
                {
                    isCancellata = false;
                    break;
                }
            }
        }
        // The scoring, sound and animation handling match the normal-mode clear.
        if (isCancellata)
        {
            if (oggetto.name.Substring(0, 1) == "0")
            {
                haCancellatoPrimaRiga = true;
            }
            charCancellati++;
            audioMoltiplicaz.clip = suonoRC;
            audioMoltiplicaz.Play();
            colRigCancellate++;
            quadratino.GetComponent<SpriteRenderer>().color = bonus;
            if (cancRig)
            {
                foreach (Transform moz in transform)
                {
                    moz.rotation = Quaternion.Euler(Vector3.zero);
                }
            }
            if (cancNuke)
            {
                concludi = true;
                Nuke();
            }
            // Only Preso squares pay and are cleared to Default2; Preso2 steps back to Preso, and
            // other tags stay as they are in this pass.
            for (int varC = 0; varC < 9; varC++)
            {
                if (quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), varC].tag == "Preso")
                {
                    punti += moltiplicatore;
                }
                quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), varC].transform.rotation = Quaternion.Euler(Vector3.zero);
                // The tag is read again after the rotation reset; the chain below turns Preso into
                // Default2 and Preso2 into Preso.
                if (quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), varC].tag == "Preso")
                {
                    quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), varC].tag = "Default2";
                }
                else if (quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), varC].tag == "Preso2")
                {
                    quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), varC].tag = "Preso";
                }
            }
            Hittato();
            oggetto.GetComponent<SpriteRenderer>().sprite = spriteBase;
            oggetto.tag = "Preso";
            punti -= moltiplicatore;
            cancRig = true;
            tempOgRig = oggetto;
        }
        //Controllo della riga
        isCancellata = true;
        // Checks the line through the tapped square's second digit with the same two tests.
        for (int varR = 0; varR < 9; varR++)
        {
            if (quadrati[varR, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].tag != "Preso" && quadrati[varR, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].tag != "Possibile2")
            {
                isCancellata = false;
                break;
            }
        }
        // Fallback test for a line that is entirely double-taken.
        if (!isCancellata)
        {
            isCancellata = true;
            for (int varC = 0; varC < 9; varC++)
            {
                if (quadrati[varC, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].tag != "Preso2")
                {
                    isCancellata = false;
                    break;
                }
            }
        }
        if (isCancellata)
        {
            if (oggetto.name.Substring(0, 1) == "0")
            {
                haCancellatoPrimaRiga = true;
            }
            charCancellati++;
            audioMoltiplicaz.clip = suonoRC;
            audioMoltiplicaz.Play();
            colRigCancellate++;
            quadratino.GetComponent<SpriteRenderer>().color = bonus;
            //Ripristino la rotazione se già cancellato riga
            if (cancCol)
            {
                foreach (Transform moz in transform)
                {
                    moz.rotation = Quaternion.Euler(Vector3.zero);
                }
            }
            if (cancNuke)
            {
                concludi = true;
                Nuke();
            }
            // In this pass, Preso2 squares step back to Preso and every other square becomes
            // Default2.
            for (int varR = 0; varR < 9; varR++)
            {
                if (quadrati[varR, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].tag == "Preso")
                {
                    punti += moltiplicatore;
                }
                quadrati[varR, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].transform.rotation = Quaternion.Euler(Vector3.zero);
                // Preso squares have already paid above; this only sets the tags.
                if (quadrati[varR, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].tag == "Preso2")
                {
                    quadrati[varR, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].tag = "Preso";
                }
                else
                {
                    quadrati[varR, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].tag = "Default2";
                }
            }
            oggetto.GetComponent<SpriteRenderer>().sprite = spriteBase;
            oggetto.tag = "Preso";
            Hittato();
            punti -= moltiplicatore;
            tempOgCol = oggetto;
            cancCol = true;
        }
        // Both lines cleared on one tap.
        if (charCancellati > 1)
        {
            cancellataRigaColInx = true;
        }
    }

    /// <summary>
    /// Applies the bonus on oggetto, chosen by comparing its sprite with each bonus sprite in turn.
    /// Most branches reset the sprite to spriteBase before the next test runs. Row, column and
    /// Tutto clear lines for points and start their animations. The nuke collects the surrounding
    /// 5x5 block, and the other branches change the multiplier, the score, the jump distances, the
    /// odds or the whole board. attivaPresi tags the tapped square Preso after line bonuses.
    /// </summary>
    public void AttivaEffetto(GameObject oggetto, bool attivaPresi)
    {
        //Se la colonna è selezionata, rendiamola preso per il timer.
        if (oggetto.GetComponent<SpriteRenderer>().sprite == spriteCol)
        {
            // Column bonus: the nine squares sharing the second name digit pay one multiplier each
            // if taken. Preso squares become Default2 and Preso2 squares become Preso.
            audioMoltiplicaz.clip = suonoRC;
            //Se il moltiplicatore aumenta a causa di una colonna/riga piena, deve rimanere tale, cioè non deve venir controllato nella funzione
                quadratino.GetComponent<SpriteRenderer>().color = bonus;
            // The bonus takes over the column animation, so rotations from a running one are reset
            // first.
            if (cancCol)
            {
                foreach (Transform moz in transform)
                {
                    moz.rotation = Quaternion.Euler(Vector3.zero);
                }
            }
            // A running nuke is ended first, so its squares are reset before this clear.
            if (cancNuke)
            {
                concludi = true;
                Nuke();
            }
            // With multiplier 2 and four taken squares in the column, including the tapped one,
            // the loop pays 8 and the subtraction below removes 2, so the tap shows +8.
            for (int i = 0; i < 9; i++)
            {
                if (quadrati[i, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].tag == "Preso")
                {
                    punti += moltiplicatore;
                    quadrati[i, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].transform.rotation = Quaternion.Euler(Vector3.zero);
                    if (quadrati[i, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].tag != "BloccoGriglia")
                    {
                        quadrati[i, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].tag = "Default2";
                    }
                } else if (quadrati[i, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].tag == "Preso2")
                {
                    punti += moltiplicatore;
                    quadrati[i, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].transform.rotation = Quaternion.Euler(Vector3.zero);
                    if (quadrati[i, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].tag != "BloccoGriglia")
                    {
                        quadrati[i, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].tag = "Preso";
                    }
                }
            }
            // Clearing the sprite before Hittato keeps this square's bonus from being counted down
            // again.
            oggetto.GetComponent<SpriteRenderer>().sprite = spriteBase;
            // The tapped square was cleared to Default2 by the loop; it is made taken again here.
            if (attivaPresi)
            {
                oggetto.tag = "Preso";
            }
            // Targets are recomputed against the cleared column.
            Hittato();
            // Removes the second payment for the tapped square, which the tap itself already
            // scored.
            punti -= moltiplicatore;
            tempOgCol = oggetto;
            cancCol = true;
        }
        //Se la riga è selezionata, rendiamola preso per il timer.
        if (oggetto.GetComponent<SpriteRenderer>().sprite == spriteRiga)
        {
            // Row bonus: the same as the column bonus, on the line that shares the first name
            // digit.
            audioMoltiplicaz.clip = suonoRC;
            quadratino.GetComponent<SpriteRenderer>().color = bonus;
            if (cancRig)
            {
                foreach (Transform moz in transform)
                {
                    moz.rotation = Quaternion.Euler(Vector3.zero);
                }
            }
            if (cancNuke)
            {
                concludi = true;
                Nuke();
            }
            // Taken squares pay. Unlocked squares become Default2, except Preso2 squares, which
            // step back to Preso.
            for (int i = 0; i < 9; i++)
            {
                if (quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), i].tag == "Preso")
                {
                    punti += moltiplicatore;
                }
                quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), i].transform.rotation = Quaternion.Euler(Vector3.zero);
                if (quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), i].tag != "BloccoGriglia")
                {
                    if (quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), i].tag != "Preso2")
                    {
                        quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), i].tag = "Default2";
                    }
                    else
                    {
                        quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), i].tag = "Preso";
                    }
                }
            }
            Hittato();
            oggetto.GetComponent<SpriteRenderer>().sprite = spriteBase;
            if (attivaPresi)
            {
                oggetto.tag = "Preso";
            }
            punti -= moltiplicatore;
            cancRig = true;
            tempOgRig = oggetto;
        }
        //Se il moltiplicatore x2 è selezionato, effettuiamo l'opportuno aumento
        if (oggetto.GetComponent<SpriteRenderer>().sprite == spriteMolti)
        {
            // ×2 bonus: the multiplier doubles and the countdown restarts from its full duration.
            audioMoltiplicaz.clip = suono2x;
            quadratino.GetComponent<SpriteRenderer>().color = molti;
            // At 1,000,000,000 or more the multiplier is set to 2,000,000,000 instead of doubling,
            // which keeps it inside int; Update's clamp then applies limiteMoltiplicatore.
            if (moltiplicatore < 1000000000)
            {
                moltiplicatore *= 2;
            }
            else
            {
                moltiplicatore = 2000000000;
            }
            // Restarting the countdown means the next timeout drops the whole stacked multiplier
            // back to 1 at once.
            timerMoltiplicatore = copiaTimer;
            scendiTimer = true;
            oggetto.GetComponent<SpriteRenderer>().sprite = spriteBase;
        }
        //Se la tutto è selezionata, rendiamola preso per il timer.
        if (oggetto.GetComponent<SpriteRenderer>().sprite == spriteTutto)
        {
            // Tutto bonus: clears both the column and the row through the tapped square. Each pass
            // subtracts one multiplier after it runs, and cancTT changes the tapped square's spin
            // axis.
            audioMoltiplicaz.clip = suonoRC;
            quadratino.GetComponent<SpriteRenderer>().color = bonus;
            if (cancRig)
            {
                foreach (Transform moz in transform)
                {
                    moz.rotation = Quaternion.Euler(Vector3.zero);
                }
            }
            if (cancCol)
            {
                foreach (Transform moz in transform)
                {
                    moz.rotation = Quaternion.Euler(Vector3.zero);
                }
            }
            if (cancNuke)
            {
                concludi = true;
                Nuke();
            }
            // Column pass over the squares sharing the second digit.
            for (int i = 0; i < 9; i++)
            {
                if (quadrati[i, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].tag == "Preso")
                {
                    punti += moltiplicatore;
                }
                quadrati[i, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].transform.rotation = Quaternion.Euler(Vector3.zero);
                if (quadrati[i, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].tag != "BloccoGriglia")
                {
                    if (quadrati[i, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].tag != "Preso2")
                    {
                        quadrati[i, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].tag = "Default2";
                    }
                    else
                    {
                        quadrati[i, System.Convert.ToInt16(oggetto.name.Substring(1, 1))].tag = "Preso";
                    }
                }
            }
            // Correction after the column pass; the row pass below subtracts again.
            punti -= moltiplicatore;
            tempOgCol = oggetto;
            cancCol = true;
            // Row pass over the squares sharing the first digit.
            for (int i = 0; i < 9; i++)
            {
                if (quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), i].tag == "Preso")
                {
                    punti += moltiplicatore;
                }
                quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), i].transform.rotation = Quaternion.Euler(Vector3.zero);
                if (quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), i].tag != "BloccoGriglia")
                {
                    if (quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), i].tag != "Preso2")
                    {
                        quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), i].tag = "Default2";
                    }
                    else
                    {
                        quadrati[System.Convert.ToInt16(oggetto.name.Substring(0, 1)), i].tag = "Preso";
                    }
                }
            }
            oggetto.GetComponent<SpriteRenderer>().sprite = spriteBase;
            if (attivaPresi)
            {
                oggetto.tag = "Preso";
            }
            punti -= moltiplicatore;
            cancRig = true;
            tempOgRig = oggetto;
            // cancTT makes Effetti spin the tapped square around z.
            cancTT = true;
        }
        //Se la nuke è selezionata, rendiamola preso per il timer.
        if (oggetto.GetComponent<SpriteRenderer>().sprite == spriteNuke)
        {
            // Nuke bonus: it clears taken squares in the 5x5 block around the tapped square,
            // paying one multiplier for each, and queues them in daDistruggereNuke for the spin in
            // Nuke.
            quadratino.GetComponent<SpriteRenderer>().color = bonus;
            // A previous nuke is ended first, which also empties daDistruggereNuke before new
            // squares are written into it.
            if (cancNuke)
            {
                concludi = true;
                Nuke();
            }
            // Running row and column animations are stopped, so only the nuke spins.
            if (cancRig)
            {
                foreach (Transform moz in transform)
                {
                    moz.rotation = Quaternion.Euler(Vector3.zero);
                }
                cancRig = false;
            }
            if (cancCol)
            {
                foreach (Transform moz in transform)
                {
                    moz.rotation = Quaternion.Euler(Vector3.zero);
                }
                cancCol = false;
            }
            // Next free slot in daDistruggereNuke.
            int cont = 0;
            int x = System.Convert.ToInt16(oggetto.name.Substring(0, 1));
            int y = System.Convert.ToInt16(oggetto.name.Substring(1, 1));
            // The 24 offsets cover the 5x5 block minus its centre, each guarded by the grid edge.
            // A nuke at square 00 collects only 8 squares: 10, 20, 11, 12, 21, 22, 01 and 02.
            if (!sovrapponi)
            {
                //Distruzione quadrati laterali
                if (x + 1 < 9)
                {
                    daDistruggereNuke[cont] = quadrati[x + 1, y];
                    cont++;
                    if (quadrati[x + 1, y].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x + 1, y].tag != "BloccoGriglia")
                    {
                        quadrati[x + 1, y].tag = "Default";
                    }
                }
                if (x + 2 < 9)
                {
                    daDistruggereNuke[cont] = quadrati[x + 2, y];
                    cont++;
                    if (quadrati[x + 2, y].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x + 2, y].tag != "BloccoGriglia")
                    {
                        quadrati[x + 2, y].tag = "Default";
                    }
                }
                if (x - 1 >= 0)
                {
                    daDistruggereNuke[cont] = quadrati[x - 1, y];
                    cont++;
                    if (quadrati[x - 1, y].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x - 1, y].tag != "BloccoGriglia")
                    {
                        quadrati[x - 1, y].tag = "Default";
                    }
                }
                if (x - 2 >= 0)
                {
                    daDistruggereNuke[cont] = quadrati[x - 2, y];
                    cont++;
                    if (quadrati[x - 2, y].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x - 2, y].tag != "BloccoGriglia")
                    {
                        quadrati[x - 2, y].tag = "Default";
                    }
                }
                //Distruzione quadrati obliqui
                if (x + 1 < 9 && y + 1 < 9)
                {
                    daDistruggereNuke[cont] = quadrati[x + 1, y + 1];
                    cont++;
                    if (quadrati[x + 1, y + 1].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x + 1, y + 1].tag != "BloccoGriglia")
                    {
                        quadrati[x + 1, y + 1].tag = "Default";
                    }
                }
                if (x + 1 < 9 && y + 2 < 9)
                {
                    daDistruggereNuke[cont] = quadrati[x + 1, y + 2];
                    cont++;
                    if (quadrati[x + 1, y + 2].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x + 1, y + 2].tag != "BloccoGriglia")
                    {
                        quadrati[x + 1, y + 2].tag = "Default";
                    }
                }
                if (x + 1 < 9 && y - 1 >= 0)
                {
                    daDistruggereNuke[cont] = quadrati[x + 1, y - 1];
                    if (quadrati[x + 1, y - 1].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    cont++;
                    if (quadrati[x + 1, y - 1].tag != "BloccoGriglia")
                    {
                        quadrati[x + 1, y - 1].tag = "Default";
                    }
                }
                if (x + 1 < 9 && y - 2 >= 0)
                {
                    daDistruggereNuke[cont] = quadrati[x + 1, y - 2];
                    cont++;
                    if (quadrati[x + 1, y - 2].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x + 1, y - 2].tag != "BloccoGriglia")
                    {
                        quadrati[x + 1, y - 2].tag = "Default";
                    }
                }
                if (x + 2 < 9 && y + 1 < 9)
                {
                    daDistruggereNuke[cont] = quadrati[x + 2, y + 1];
                    cont++;
                    if (quadrati[x + 2, y + 1].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x + 2, y + 1].tag != "BloccoGriglia")
                    {
                        quadrati[x + 2, y + 1].tag = "Default";
                    }
                }
                if (x + 2 < 9 && y + 2 < 9)
                {
                    daDistruggereNuke[cont] = quadrati[x + 2, y + 2];
                    cont++;
                    if (quadrati[x + 2, y + 2].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x + 2, y + 2].tag != "BloccoGriglia")
                    {
                        quadrati[x + 2, y + 2].tag = "Default";
                    }
                }
                if (x - 2 >= 0 && y + 1 < 9)
                {
                    daDistruggereNuke[cont] = quadrati[x - 2, y + 1];
                    cont++;
                    if (quadrati[x - 2, y + 1].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x - 2, y + 1].tag != "BloccoGriglia")
                    {
                        quadrati[x - 2, y + 1].tag = "Default";
                    }
                }
                if (x - 2 >= 0 && y + 2 < 9)
                {
                    daDistruggereNuke[cont] = quadrati[x - 2, y + 2];
                    cont++;
                    if (quadrati[x - 2, y + 2].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x - 2, y + 2].tag != "BloccoGriglia")
                    {
                        quadrati[x - 2, y + 2].tag = "Default";
                    }
                }
                if (x - 2 >= 0 && y - 2 >= 0)
                {
                    daDistruggereNuke[cont] = quadrati[x - 2, y - 2];
                    cont++;
                    if (quadrati[x - 2, y - 2].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x - 2, y - 2].tag != "BloccoGriglia")
                    {
                        quadrati[x - 2, y - 2].tag = "Default";
                    }
                }
                if (y + 1 < 9)
                {
                    daDistruggereNuke[cont] = quadrati[x, y + 1];
                    cont++;
                    if (quadrati[x, y + 1].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x, y + 1].tag != "BloccoGriglia")
                    {
                        quadrati[x, y + 1].tag = "Default";
                    }
                }
                if (y - 2 >= 0)
                {
                    daDistruggereNuke[cont] = quadrati[x, y - 2];
                    cont++;
                    if (quadrati[x, y - 2].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x, y - 2].tag != "BloccoGriglia")
                    {
                        quadrati[x, y - 2].tag = "Default";
                    }
                }
                if (y - 1 >= 0)
                {
                    daDistruggereNuke[cont] = quadrati[x, y - 1];
                    cont++;
                    if (quadrati[x, y - 1].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x, y - 1].tag != "BloccoGriglia")
                    {
                        quadrati[x, y - 1].tag = "Default";
                    }
                }
                if (y + 2 < 9)
                {
                    daDistruggereNuke[cont] = quadrati[x, y + 2];
                    cont++;
                    if (quadrati[x, y + 2].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x, y + 2].tag != "BloccoGriglia")
                    {
                        quadrati[x, y + 2].tag = "Default";
                    }
                }
                if (x - 1 >= 0 && y + 2 < 9)
                {
                    daDistruggereNuke[cont] = quadrati[x - 1, y + 2];
                    cont++;
                    if (quadrati[x - 1, y + 2].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x - 1, y + 2].tag != "BloccoGriglia")
                    {
                        quadrati[x - 1, y + 2].tag = "Default";
                    }
                }
                if (x - 1 >= 0 && y + 1 < 9)
                {
                    daDistruggereNuke[cont] = quadrati[x - 1, y + 1];
                    cont++;
                    if (quadrati[x - 1, y + 1].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x - 1, y + 1].tag != "BloccoGriglia")
                    {
                        quadrati[x - 1, y + 1].tag = "Default";
                    }
                }
                if (x - 1 >= 0 && y - 1 >= 0)
                {
                    daDistruggereNuke[cont] = quadrati[x - 1, y - 1];
                    cont++;
                    if (quadrati[x - 1, y - 1].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x - 1, y - 1].tag != "BloccoGriglia")
                    {
                        quadrati[x - 1, y - 1].tag = "Default";
                    }
                }
                if (x - 1 >= 0 && y - 2 >= 0)
                {
                    daDistruggereNuke[cont] = quadrati[x - 1, y - 2];
                    cont++;
                    if (quadrati[x - 1, y - 2].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x - 1, y - 2].tag != "BloccoGriglia")
                    {
                        quadrati[x - 1, y - 2].tag = "Default";
                    }
                }
                if (x + 2 < 9 && y - 1 >= 0)
                {
                    daDistruggereNuke[cont] = quadrati[x + 2, y - 1];
                    cont++;
                    if (quadrati[x + 2, y - 1].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x + 2, y - 1].tag != "BloccoGriglia")
                    {
                        quadrati[x + 2, y - 1].tag = "Default";
                    }
                }
                if (x + 2 < 9 && y - 2 >= 0)
                {
                    daDistruggereNuke[cont] = quadrati[x + 2, y - 2];
                    cont++;
                    if (quadrati[x + 2, y - 2].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x + 2, y - 2].tag != "BloccoGriglia")
                    {
                        quadrati[x + 2, y - 2].tag = "Default";
                    }
                }
                if (x - 2 >= 0 && y - 1 >= 0)
                {
                    daDistruggereNuke[cont] = quadrati[x - 2, y - 1];
                    if (quadrati[x - 2, y - 1].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x - 2, y - 1].tag != "BloccoGriglia")
                    {
                        quadrati[x - 2, y - 1].tag = "Default";
                    }
                }
            }
            /*Nuke sovrapposto*/
            else
            {
                //Distruzione quadrati laterali
                if (x + 1 < 9)
                {
                    // Overlap version of the nuke: Preso2 squares step back to Preso instead of
                    // being cleared, and locked squares stay as they are.
                    daDistruggereNuke[cont] = quadrati[x + 1, y];
                    cont++;
                    if (quadrati[x + 1, y].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x + 1, y].tag != "BloccoGriglia")
                    {
                        if (quadrati[x + 1, y].tag != "Preso2")
                        {
                            quadrati[x + 1, y].tag = "Default";
                        }
                        else
                        {
                            quadrati[x + 1, y].tag = "Preso";
                        }
                    }
                }
                if (x + 2 < 9)
                {
                    daDistruggereNuke[cont] = quadrati[x + 2, y];
                    cont++;
                    if (quadrati[x + 2, y].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x + 2, y].tag != "BloccoGriglia")
                    {
                        if (quadrati[x + 2, y].tag != "Preso2")
                        {
                            quadrati[x + 2, y].tag = "Default";
                        }
                        else
                        {
                            quadrati[x + 2, y].tag = "Preso";
                        }
                    }
                }
                if (x - 1 >= 0)
                {
                    daDistruggereNuke[cont] = quadrati[x - 1, y];
                    cont++;
                    if (quadrati[x - 1, y].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x - 1, y].tag != "BloccoGriglia")
                    {
                        if (quadrati[x - 1, y].tag != "Preso2")
                        {
                            quadrati[x - 1, y].tag = "Default";
                        }
                        else
                        {
                            quadrati[x - 1, y].tag = "Preso";
                        }
                    }
                }
                if (x - 2 >= 0)
                {
                    daDistruggereNuke[cont] = quadrati[x - 2, y];
                    cont++;
                    if (quadrati[x - 2, y].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x - 2, y].tag != "BloccoGriglia")
                    {
                        if (quadrati[x - 2, y].tag != "Preso2")
                        {
                            quadrati[x - 2, y].tag = "Default";
                        }
                        else
                        {
                            quadrati[x - 2, y].tag = "Preso";
                        }
                    }
                }
                //Distruzione quadrati obliqui
                if (x + 1 < 9 && y + 1 < 9)
                {
                    daDistruggereNuke[cont] = quadrati[x + 1, y + 1];
                    cont++;
                    if (quadrati[x + 1, y + 1].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x + 1, y + 1].tag != "BloccoGriglia")
                    {
                        if (quadrati[x + 1, y + 1].tag != "Preso2")
                        {
                            quadrati[x + 1, y + 1].tag = "Default";
                        }
                        else
                        {
                            quadrati[x + 1, y + 1].tag = "Preso";
                        }
                    }
                }
                if (x + 1 < 9 && y + 2 < 9)
                {
                    daDistruggereNuke[cont] = quadrati[x + 1, y + 2];
                    cont++;
                    if (quadrati[x + 1, y + 2].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x + 1, y + 2].tag != "BloccoGriglia")
                    {
                        if (quadrati[x + 1, y + 2].tag != "Preso2")
                        {
                            quadrati[x + 1, y + 2].tag = "Default";
                        }
                        else
                        {
                            quadrati[x + 1, y + 2].tag = "Preso";
                        }
                    }
                }
                if (x + 1 < 9 && y - 1 >= 0)
                {
                    daDistruggereNuke[cont] = quadrati[x + 1, y - 1];
                    if (quadrati[x + 1, y - 1].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    cont++;
                    if (quadrati[x + 1, y - 1].tag != "BloccoGriglia")
                    {
                        if (quadrati[x + 1, y - 1].tag != "Preso2")
                        {
                            quadrati[x + 1, y - 1].tag = "Default";
                        }
                        else
                        {
                            quadrati[x + 1, y - 1].tag = "Preso";
                        }
                    }
                }
                if (x + 1 < 9 && y - 2 >= 0)
                {
                    daDistruggereNuke[cont] = quadrati[x + 1, y - 2];
                    cont++;
                    if (quadrati[x + 1, y - 2].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x + 1, y - 2].tag != "BloccoGriglia")
                    {
                        if (quadrati[x + 1, y - 2].tag != "Preso2")
                        {
                            quadrati[x + 1, y - 2].tag = "Default";
                        }
                        else
                        {
                            quadrati[x + 1, y - 2].tag = "Preso";
                        }
                    }
                }
                if (x + 2 < 9 && y + 1 < 9)
                {
                    daDistruggereNuke[cont] = quadrati[x + 2, y + 1];
                    cont++;
                    if (quadrati[x + 2, y + 1].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x + 2, y + 1].tag != "BloccoGriglia")
                    {
                        if (quadrati[x + 2, y + 1].tag != "Preso2")
                        {
                            quadrati[x + 2, y + 1].tag = "Default";
                        }
                        else
                        {
                            quadrati[x + 2, y + 1].tag = "Preso";
                        }
                    }
                }
                if (x + 2 < 9 && y + 2 < 9)
                {
                    daDistruggereNuke[cont] = quadrati[x + 2, y + 2];
                    cont++;
                    if (quadrati[x + 2, y + 2].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x + 2, y + 2].tag != "BloccoGriglia")
                    {
                        if (quadrati[x + 2, y + 2].tag != "Preso2")
                        {
                            quadrati[x + 2, y + 2].tag = "Default";
                        }
                        else
                        {
                            quadrati[x + 2, y + 2].tag = "Preso";
                        }
                    }
                }
                if (x - 2 >= 0 && y + 1 < 9)
                {
                    daDistruggereNuke[cont] = quadrati[x - 2, y + 1];
                    cont++;
                    if (quadrati[x - 2, y + 1].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x - 2, y + 1].tag != "BloccoGriglia")
                    {
                        if (quadrati[x - 2, y + 1].tag != "Preso2")
                        {
                            quadrati[x - 2, y + 1].tag = "Default";
                        }
                        else
                        {
                            quadrati[x - 2, y + 1].tag = "Preso";
                        }
                    }
                }
                if (x - 2 >= 0 && y + 2 < 9)
                {
                    daDistruggereNuke[cont] = quadrati[x - 2, y + 2];
                    cont++;
                    if (quadrati[x - 2, y + 2].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x - 2, y + 2].tag != "BloccoGriglia")
                    {
                        if (quadrati[x - 2, y + 2].tag != "Preso2")
                        {
                            quadrati[x - 2, y + 2].tag = "Default";
                        }
                        else
                        {
                            quadrati[x - 2, y + 2].tag = "Preso";
                        }
                    }
                }
                if (x - 2 >= 0 && y - 2 >= 0)
                {
                    daDistruggereNuke[cont] = quadrati[x - 2, y - 2];
                    cont++;
                    if (quadrati[x - 2, y - 2].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x - 2, y - 2].tag != "BloccoGriglia")
                    {
                        if (quadrati[x - 2, y - 2].tag != "Preso2")
                        {
                            quadrati[x - 2, y - 2].tag = "Default";
                        }
                        else
                        {
                            quadrati[x + -2, y - 2].tag = "Preso";
                        }
                    }
                }
                if (y + 1 < 9)
                {
                    daDistruggereNuke[cont] = quadrati[x, y + 1];
                    cont++;
                    if (quadrati[x, y + 1].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x, y + 1].tag != "BloccoGriglia")
                    {
                        if (quadrati[x, y + 1].tag != "Preso2")
                        {
                            quadrati[x, y + 1].tag = "Default";
                        }
                        else
                        {
                            quadrati[x, y + 1].tag = "Preso";
                        }
                    }
                }
                if (y - 2 >= 0)
                {
                    daDistruggereNuke[cont] = quadrati[x, y - 2];
                    cont++;
                    if (quadrati[x, y - 2].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x, y - 2].tag != "BloccoGriglia")
                    {
                        if (quadrati[x, y - 2].tag != "Preso2")
                        {
                            quadrati[x, y - 2].tag = "Default";
                        }
                        else
                        {
                            quadrati[x, y - 2].tag = "Preso";
                        }
                    }
                }
                if (y - 1 >= 0)
                {
                    daDistruggereNuke[cont] = quadrati[x, y - 1];
                    cont++;
                    if (quadrati[x, y - 1].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x, y - 1].tag != "BloccoGriglia")
                    {
                        if (quadrati[x, y - 1].tag != "Preso2")
                        {
                            quadrati[x, y - 1].tag = "Default";
                        }
                        else
                        {
                            quadrati[x, y - 1].tag = "Preso";
                        }
                    }
                }
                if (y + 2 < 9)
                {
                    daDistruggereNuke[cont] = quadrati[x, y + 2];
                    cont++;
                    if (quadrati[x, y + 2].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x, y + 2].tag != "BloccoGriglia")
                    {
                        if (quadrati[x, y + 2].tag != "Preso2")
                        {
                            quadrati[x, y + 2].tag = "Default";
                        }
                        else
                        {
                            quadrati[x, y + 2].tag = "Preso";
                        }
                    }
                }
                if (x - 1 >= 0 && y + 2 < 9)
                {
                    daDistruggereNuke[cont] = quadrati[x - 1, y + 2];
                    cont++;
                    if (quadrati[x - 1, y + 2].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x - 1, y + 2].tag != "BloccoGriglia")
                    {
                        if (quadrati[x - 1, y + 2].tag != "Preso2")
                        {
                            quadrati[x - 1, y + 2].tag = "Default";
                        }
                        else
                        {
                            quadrati[x - 1, y + 2].tag = "Preso";
                        }
                    }
                }
                if (x - 1 >= 0 && y + 1 < 9)
                {
                    daDistruggereNuke[cont] = quadrati[x - 1, y + 1];
                    cont++;
                    if (quadrati[x - 1, y + 1].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x - 1, y + 1].tag != "BloccoGriglia")
                    {
                        if (quadrati[x - 1, y + 1].tag != "Preso2")
                        {
                            quadrati[x - 1, y + 1].tag = "Default";
                        }
                        else
                        {
                            quadrati[x - 1, y + 1].tag = "Preso";
                        }
                    }
                }
                if (x - 1 >= 0 && y - 1 >= 0)
                {
                    daDistruggereNuke[cont] = quadrati[x - 1, y - 1];
                    cont++;
                    if (quadrati[x - 1, y - 1].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x - 1, y - 1].tag != "BloccoGriglia")
                    {
                        if (quadrati[x - 1, y - 1].tag != "Preso2")
                        {
                            quadrati[x - 1, y - 1].tag = "Default";
                        }
                        else
                        {
                            quadrati[x - 1, y - 1].tag = "Preso";
                        }
                    }
                }
                if (x - 1 >= 0 && y - 2 >= 0)
                {
                    daDistruggereNuke[cont] = quadrati[x - 1, y - 2];
                    cont++;
                    if (quadrati[x - 1, y - 2].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x - 1, y - 2].tag != "BloccoGriglia")
                    {
                        if (quadrati[x - 1, y - 2].tag != "Preso2")
                        {
                            quadrati[x - 1, y - 2].tag = "Default";
                        }
                        else
                        {
                            quadrati[x - 1, y - 2].tag = "Preso";
                        }
                    }
                }
                if (x + 2 < 9 && y - 1 >= 0)
                {
                    daDistruggereNuke[cont] = quadrati[x + 2, y - 1];
                    cont++;
                    if (quadrati[x + 2, y - 1].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x + 2, y - 1].tag != "BloccoGriglia")
                    {
                        if (quadrati[x + 2, y - 1].tag != "Preso2")
                        {
                            quadrati[x + 2, y - 1].tag = "Default";
                        }
                        else
                        {
                            quadrati[x + 2, y - 1].tag = "Preso";
                        }
                    }
                }
                if (x + 2 < 9 && y - 2 >= 0)
                {
                    daDistruggereNuke[cont] = quadrati[x + 2, y - 2];
                    cont++;
                    if (quadrati[x + 2, y - 2].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x + 2, y - 2].tag != "BloccoGriglia")
                    {
                        if (quadrati[x + 2, y - 2].tag != "Preso2")
                        {
                            quadrati[x + 2, y - 2].tag = "Default";
                        }
                        else
                        {
                            quadrati[x + 2, y - 2].tag = "Preso";
                        }
                    }
                }
                if (x - 2 >= 0 && y - 1 >= 0)
                {
                    daDistruggereNuke[cont] = quadrati[x - 2, y - 1];
                    if (quadrati[x - 2, y - 1].tag == "Preso")
                    {
                        punti += moltiplicatore;
                    }
                    if (quadrati[x - 2, y - 1].tag != "BloccoGriglia")
                    {
                        if (quadrati[x - 2, y - 1].tag != "Preso2")
                        {
                            quadrati[x - 2, y - 1].tag = "Default";
                        }
                        else
                        {
                            quadrati[x - 2, y - 1].tag = "Preso";
                        }
                    }
                }
            }
            // Update and later taps keep calling Nuke while this is set.
            cancNuke = true;
            oggetto.GetComponent<SpriteRenderer>().sprite = spriteBase;
            audioMoltiplicaz.clip = suonoNuke;
        }
        //Se il bonus negativo è selezionato, sottraiamo un valore alto ai punti, e poi aggiorniamo il testo
        if (oggetto.GetComponent<SpriteRenderer>().sprite == spriteMeno)
        {
            // Meno bonus: costs six multipliers. With multiplier 2 the tap nets +2 - 12, shown as
            // -10.
            audioMoltiplicaz.clip = suonoMalus;
            oggetto.GetComponent<SpriteRenderer>().sprite = spriteBase;
            quadratino.GetComponent<SpriteRenderer>().color = malus;
            punti -= moltiplicatore * 6;
        }
        //Se il bonus carro è selezionato
        if (oggetto.GetComponent<SpriteRenderer>().sprite == spriteCarro)
        {
            // Carro bonus: both jump distances become 1, so from 44 the targets are the eight
            // neighbours 34, 54, 45, 43, 33, 35, 55 and 53. The tap count restarts from
            // copiaMosseCarro.
            audioMoltiplicaz.clip = suonoCerch;
            oggetto.GetComponent<SpriteRenderer>().sprite = spriteBase;
            quadratino.GetComponent<SpriteRenderer>().color = bonus;
            distanzaXY = distanzaO = 1;
            mosseCarro = copiaMosseCarro;
        }
        // Quad bonus: collidersBase makes PrendiInput open every free square after Hittato.
        if (oggetto.GetComponent<SpriteRenderer>().sprite == spriteQuad)
        {
            audioMoltiplicaz.clip = suonoQuad;
            oggetto.GetComponent<SpriteRenderer>().sprite = spriteBase;
            collidersBase = true;
        }
        // Morte bonus: ends the game. Input and touches stop, the Sconfitta component is enabled
        // and the indicator turns black; the sprite is left in place.
        if (oggetto.GetComponent<SpriteRenderer>().sprite == spriteMorte)
        {
            audioMoltiplicaz.clip = suonoMorte;
            presoMorte = true;
            accettaTocchi = false;
            accettaInput = false;
            GetComponent<Sconfitta>().enabled = true;
            quadratino.GetComponent<SpriteRenderer>().color = Color.black;
            audioMoltiplicaz.clip = suonoMorte;
        }
        //Rendiamo comune uno dei bonus più raris
        if (oggetto.GetComponent<SpriteRenderer>().sprite == spriteUno)
        {
            // Uno bonus: every bonus chance that is already above zero grows by one, so disabled
            // bonuses stay disabled.
            audioMoltiplicaz.clip = suonoCerch;
            oggetto.GetComponent<SpriteRenderer>().sprite = spriteBase;
            if (possibilitaCarro != 0)
            {
                possibilitaCarro++;
            }
            if (possibilitaColonna != 0)
            {
                possibilitaColonna++;
            }
            if (possibilitaMeno != 0)
            {
                possibilitaMeno++;
            }
            if (possibilitaMolti != 0)
            {
                possibilitaMolti++;
            }
            if (possibilitaNuke != 0)
            {
                possibilitaNuke++;
            }
            if (possibilitaRiga != 0)
            {
                possibilitaRiga++;
            }
            if (possibilitaQuad != 0)
            {
                possibilitaQuad++;
            }
            if (possibilitaTutto != 0)
            {
                possibilitaTutto++;
            }
            if (possibilitaQuattro != 0)
            {
                possibilitaQuattro++;
            }
            if (possibilitaOtto != 0)
            {
                possibilitaOtto++;
            }
            if (possibilitaBacchetta != 0)
            {
                possibilitaBacchetta++;
            }
            if (possibilitaCambio != 0)
            {
                possibilitaCambio++;
            }
            if (possibilitaMacchia != 0)
            {
                possibilitaMacchia++;
            }
            if (possibilitaMezzo != 0)
            {
                possibilitaMezzo++;
            }
            if (possibilitaMorte != 0)
            {
                possibilitaMorte++;
            }
        }
        // ×4 bonus: quadruples below 500,000,000 and otherwise pins the multiplier to
        // 2,000,000,000, then restarts the countdown.
        if (oggetto.GetComponent<SpriteRenderer>().sprite == spriteQuattro)
        {
            audioMoltiplicaz.clip = suono2x;
            oggetto.GetComponent<SpriteRenderer>().sprite = spriteBase;
            quadratino.GetComponent<SpriteRenderer>().color = molti;
            if (moltiplicatore < 500000000)
            {
                moltiplicatore *= 4;
            }
            else
            {
                moltiplicatore = 2000000000;
            }
            timerMoltiplicatore = copiaTimer;
            scendiTimer = true;
        }
        // ×8 bonus: multiplies by 8 below 250,000,000 and otherwise pins the multiplier to
        // 2,000,000,000, then restarts the countdown.
        if (oggetto.GetComponent<SpriteRenderer>().sprite == spriteOtto)
        {
            audioMoltiplicaz.clip = suono2x;
            oggetto.GetComponent<SpriteRenderer>().sprite = spriteBase;
            quadratino.GetComponent<SpriteRenderer>().color = molti;
            if (moltiplicatore < 250000000)
            {
                moltiplicatore *= 8;
            }
            else
            {
                moltiplicatore = 2000000000;
            }
            timerMoltiplicatore = copiaTimer;
            scendiTimer = true;
        }
        // Mezzo bonus: halves the score after the tap's points, with integer division. From 100
        // with multiplier 1: 101 becomes 50, shown as -50.
        if (oggetto.GetComponent<SpriteRenderer>().sprite == spriteMezzo)
        {
            audioMoltiplicaz.clip = suonoMalus;
            punti /= 2;
            oggetto.GetComponent<SpriteRenderer>().sprite = spriteBase;
        }
        // Cambio bonus: flips the board and then runs ten spawn passes.
        if (oggetto.GetComponent<SpriteRenderer>().sprite == spriteCambio)
        {
            volteCambio++;
            oggetto.GetComponent<SpriteRenderer>().sprite = spriteBase;
            quadratino.GetComponent<SpriteRenderer>().color = Color.red;
            audioMoltiplicaz.clip = suonoCambio;
            // ok is reset at the end of each child, so it only stops one child from being changed
            // twice in the same pass. Preso becomes Default, Preso2 becomes Preso, and Default and
            // Possibile become Preso with the base sprite. Other tags stay as they are.
            bool ok = false;
            //Serve a far si che la casella E niente (tranne il possibile).
            foreach (Transform trans in transform)
            {
                if (trans.tag == "Preso" && !ok)
                {
                    trans.tag = "Default";
                    ok = true;
                }
                if (trans.tag == "Preso2" && !ok)
                {
                    trans.tag = "Preso";
                    ok = true;
                }
                if (trans.tag == "Default" && !ok)
                {
                    trans.tag = "Preso";
                    trans.GetComponent<SpriteRenderer>().sprite = spriteBase;
                    ok = true;
                }
                if (trans.tag == "Possibile")
                {
                    trans.tag = "Preso";
                    trans.GetComponent<SpriteRenderer>().sprite = spriteBase;
                    ok = true;
                }
                ok = false;
            }
            // Each call is a full pass with its own fifteen draws, so up to ten bonuses of each
            // kind can be tried.
            for (int i = 0; i < 10; i++)
            {
                CreaRandom();
            }
        }
        // Bacchetta bonus: wipes every bonus sprite and clears the board. Taken squares pay one
        // multiplier each, Preso2 steps back to Preso, and every other unlocked square becomes
        // Default. collidersBase then opens the whole board.
        if (oggetto.GetComponent<SpriteRenderer>().sprite == spriteBacchetta)
        {
            // Every child gets the base sprite, locked squares included.
            foreach (Transform trans in transform)
            {
                trans.GetComponent<SpriteRenderer>().sprite = spriteBase;
                if (trans.tag == "Preso")
                {
                    punti += moltiplicatore;
                }
                if (trans.tag != "BloccoGriglia")
                {
                    if (trans.tag == "Preso2")
                    {
                        trans.tag = "Preso";
                    }
                    else
                    {
                        trans.tag = "Default";
                    }
                }
                collidersBase = true;
            }
            // The board was just cleared, so the next spawn pass is skipped once.
            saltaCreazioneRandom = true;
        }
    }
    
    /// <summary>
    /// Advances the row and column flip animations for one square per call; Colora calls it for
    /// every square while an effect is active. The line's other squares and the tapped square turn
    /// toward different targets, and the tapped square's rotation is copied to the indicator. Once
    /// the line has turned far enough, every rotation and flag is reset.
    /// </summary>
    private void Effetti(Transform elemento)
    {
        // eulerCO is only used as a scratch rotation value.
        Vector3 eulerCO = Vector3.zero;
        //Qui avvengono le rotazioni dei quadratini, nel caso in cui cancRig, o cancCol siano attive
        if (cancCol)
        {
            // Column animation: the squares sharing tempOgCol's second digit turn about y toward
            // 180 degrees.
            eulerCO = Vector3.zero;
            //Effetti se cliccato la riga
            if (elemento.gameObject != tempOgCol && elemento.name.Substring(1, 1) == tempOgCol.name.Substring(1, 1))
            {
                // Lerping the Euler angles at 4 times deltaTime per frame eases the turn, which
                // slows as it nears 180.
                Quaternion a = elemento.rotation;
                eulerCO = Vector3.Lerp(a.eulerAngles, new Vector3(0, 180, 0), Time.deltaTime * 4);
                elemento.rotation = Quaternion.Euler(eulerCO);
            } else if (elemento.gameObject == tempOgCol && !cancTT)
            {
                // The tapped square flips about x slightly faster than the rest, unless a Tutto is
                // running, in which case the row branch spins it.
                elemento.rotation = Quaternion.Lerp(elemento.rotation, Quaternion.Euler(new Vector3(179.99f, 0, 0)), Time.deltaTime * 4 * 1.2f);
                //Copiamo la rotazione dell'oggetto ruotante nell'indicatore
                quadratino.transform.rotation = elemento.rotation;
            }
            //Si ferma a 180, shortestAngle o direzione su trans
            if (elemento.eulerAngles.y >= 179 && elemento.gameObject != tempOgCol && elemento.name.Substring(1, 1) == tempOgCol.name.Substring(1, 1))
            {
                // When a square of the line reaches 179 degrees around y, all squares are reset
                // and the column, row and Tutto flags end together.
                foreach (Transform remo in transform)
                {
                    remo.rotation = Quaternion.Euler(Vector3.zero);
                }
                cancTT = false;
                cancRig = false;
                cancCol = false;
                tempOgCol = null;
                concludi = false;
                eulerCO = Vector3.zero;
                quadratino.transform.rotation = Quaternion.Euler(eulerCO);
            }
        }
        if (cancRig)
        {
            //Effettuiamo le rotazioni
            eulerCO = Vector3.zero;
            // Row animation: the squares sharing the first digit flip about x, while the tapped
            // square turns about y, or about z for a Tutto.
            if (elemento.gameObject != tempOgRig && elemento.name.Substring(0, 1) == tempOgRig.name.Substring(0, 1))
            {
                // The 179.99 targets stay just short of 180.
                elemento.rotation = Quaternion.Lerp(elemento.rotation, Quaternion.Euler(new Vector3(179.99f, 0, 0)), Time.deltaTime * 4);
            } else if (elemento.gameObject == tempOgRig && !cancTT)
            {
                elemento.rotation = Quaternion.Lerp(elemento.rotation, Quaternion.Euler(new Vector3(0, 179.99f, 0)), Time.deltaTime * 4 * 1.2f);
                //Copiamo la rotazione dell'oggetto ruotante nell'indicatore
                quadratino.transform.rotation = elemento.rotation;
            } else if (cancTT && elemento.gameObject == tempOgRig)
            {
                elemento.rotation = Quaternion.Lerp(elemento.rotation, Quaternion.Euler(new Vector3(0, 0, 179.99f)), Time.deltaTime * 4 * 1.2f);
                //Copiamo la rotazione dell'oggetto ruotante nell'indicatore
                quadratino.transform.rotation = elemento.rotation;
            }
            // The row ends when a square of the line has turned past 179 around y with x near 0.
            // Every rotation is then reset and all line flags are cleared.
            if (elemento.rotation.eulerAngles.y >= 179)
            {
                if (elemento.rotation.eulerAngles.x <= 2 && elemento.name.Substring(0, 1) == tempOgRig.name.Substring(0, 1))
                {
                    foreach (Transform moz in transform)
                    {
                        moz.rotation = Quaternion.Euler(Vector3.zero);
                    }
                    cancCol = false;
                    cancTT = false;
                    cancRig = false;
                    tempOgRig = null;
                    if (!collidersBase)
                    {
                        // Targets are recomputed from the last tap once the row has settled,
                        // unless the whole board is open.
                        Hittato();
                    }
                    concludi = false;
                    eulerCO = Vector3.zero;
                    quadratino.transform.rotation = Quaternion.Euler(eulerCO);
                }
            }
        }
    }

    /// <summary>
    /// Makes one spawn pass: each bonus kind draws its own 0-100 roll and, when its chance beats
    /// the roll, picks one random child. The bonus is placed only if that child has the base sprite
    /// and is not Preso, Preso2, NonFarciComparireBonus or BloccoGriglia; otherwise nothing is
    /// placed for that kind. A placement also resets the square's durata slot to its lifetime.
    /// </summary>
    private void CreaRandom()
    {
        // An int Random.Range excludes its upper bound, so the roll runs from 0 to 100.
        int probabilita = Random.Range(0, 101);
        if (possibilitaRiga > probabilita)
        {
            // The child is picked by position (0 to 80), while its lifetime slot uses the numeric
            // value of its name.
            int casella = Random.Range(0, 81);
            //Nel caso in cui il quad sia base, rendiamolo bonus
            if (transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite == spriteBase && (transform.GetChild(casella).gameObject.tag != "Preso" && transform.GetChild(casella).gameObject.tag != "Preso2" && transform.GetChild(casella).gameObject.tag != "NonFarciComparireBonus" && transform.GetChild(casella).gameObject.tag != "BloccoGriglia"))
            {
                durata[System.Convert.ToInt16(transform.GetChild(casella).gameObject.name)] = 12;
                transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite = spriteRiga;
            }
            
        }
        int probabilita1 = Random.Range(0, 101);
        if (possibilitaColonna > probabilita1)
        {
            int casella = Random.Range(0, 81);
            //Nel caso in cui il quad sia base, rendiamolo bonus
            if (transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite == spriteBase && (transform.GetChild(casella).gameObject.tag != "Preso" && transform.GetChild(casella).gameObject.tag != "Preso2" && transform.GetChild(casella).gameObject.tag != "NonFarciComparireBonus" && transform.GetChild(casella).gameObject.tag != "BloccoGriglia"))
            {
                durata[System.Convert.ToInt16(transform.GetChild(casella).gameObject.name)] = 12;
                transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite = spriteCol;
            }
            
        }
        int probabilita2 = Random.Range(0, 101);
        if (possibilitaMolti > probabilita2)
        {
            int casella = Random.Range(0, 81);
            //Nel caso in cui il quad sia base, rendiamolo bonus
            if (transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite == spriteBase && (transform.GetChild(casella).gameObject.tag != "Preso" && transform.GetChild(casella).gameObject.tag != "Preso2" && transform.GetChild(casella).gameObject.tag != "NonFarciComparireBonus" && transform.GetChild(casella).gameObject.tag != "BloccoGriglia"))
            {
                durata[System.Convert.ToInt16(transform.GetChild(casella).gameObject.name)] = 12;
                transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite = spriteMolti;
            }
            
        }
        int probabilita3 = Random.Range(0, 101);
        if (possibilitaTutto > probabilita3)
        {
            int casella = Random.Range(0, 81);
            //Nel caso in cui il quad sia base, rendiamolo bonus
            if (transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite == spriteBase && (transform.GetChild(casella).gameObject.tag != "Preso" && transform.GetChild(casella).gameObject.tag != "Preso2" && transform.GetChild(casella).gameObject.tag != "NonFarciComparireBonus" && transform.GetChild(casella).gameObject.tag != "BloccoGriglia"))
            {
                durata[System.Convert.ToInt16(transform.GetChild(casella).gameObject.name)] = 12;
                transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite = spriteTutto;
            }
            
        }
        int probabilita4 = Random.Range(0, 101);
        if (possibilitaNuke > probabilita4)
        {
            int casella = Random.Range(0, 81);
            //Nel caso in cui il quad sia base, rendiamolo bonus
            if (transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite == spriteBase && transform.GetChild(casella).gameObject.tag != "Preso" && transform.GetChild(casella).gameObject.tag != "Preso2" && transform.GetChild(casella).gameObject.tag != "NonFarciComparireBonus" && transform.GetChild(casella).gameObject.tag != "BloccoGriglia")
            {
                durata[System.Convert.ToInt16(transform.GetChild(casella).gameObject.name)] = 12;
                transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite = spriteNuke;
            }
        }
        int probabilita5 = Random.Range(0, 101);
        if (possibilitaMeno > probabilita5)
        {
            int casella = Random.Range(0, 81);
            //Nel caso in cui il quad sia base, rendiamolo bonus
            if (transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite == spriteBase && (transform.GetChild(casella).gameObject.tag != "Preso" && transform.GetChild(casella).gameObject.tag != "Preso2" && transform.GetChild(casella).gameObject.tag != "NonFarciComparireBonus" && transform.GetChild(casella).gameObject.tag != "BloccoGriglia"))
            {
                durata[System.Convert.ToInt16(transform.GetChild(casella).gameObject.name)] = 12;
                transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite = spriteMeno;
            }
            
        }
        int probabilita6 = Random.Range(0, 101);
        if (possibilitaCarro > probabilita6)
        {
            int casella = Random.Range(0, 81);
            //Nel caso in cui il quad sia base, rendiamolo bonus
            if (transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite == spriteBase && (transform.GetChild(casella).gameObject.tag != "Preso" && transform.GetChild(casella).gameObject.tag != "Preso2" && transform.GetChild(casella).gameObject.tag != "NonFarciComparireBonus" && transform.GetChild(casella).gameObject.tag != "BloccoGriglia"))
            {
                durata[System.Convert.ToInt16(transform.GetChild(casella).gameObject.name)] = 12;
                transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite = spriteCarro;
            }
            
        }
        int probabilita7 = Random.Range(0, 101);
        if (possibilitaQuad > probabilita7)
        {
            int casella = Random.Range(0, 81);
            //Nel caso in cui il quad sia base, rendiamolo bonus
            if (transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite == spriteBase && (transform.GetChild(casella).gameObject.tag != "Preso" && transform.GetChild(casella).gameObject.tag != "Preso2" && transform.GetChild(casella).gameObject.tag != "NonFarciComparireBonus" && transform.GetChild(casella).gameObject.tag != "BloccoGriglia"))
            {
                durata[System.Convert.ToInt16(transform.GetChild(casella).gameObject.name)] = 12;
                transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite = spriteQuad;
            }
            
        }
        int probabilita8 = Random.Range(0, 101);
        if (possibilitaUno > probabilita8)
        {
            int casella = Random.Range(0, 81);
            //Nel caso in cui il quad sia base, rendiamolo bonus
            if (transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite == spriteBase && (transform.GetChild(casella).gameObject.tag != "Preso" && transform.GetChild(casella).gameObject.tag != "Preso2" && transform.GetChild(casella).gameObject.tag != "NonFarciComparireBonus" && transform.GetChild(casella).gameObject.tag != "BloccoGriglia"))
            {
                durata[System.Convert.ToInt16(transform.GetChild(casella).gameObject.name)] = 12;
                transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite = spriteUno;
            }
        }
        int probabilita9 = Random.Range(0, 101);
        if (possibilitaQuattro > probabilita9)
        {
            int casella = Random.Range(0, 81);
            //Nel caso in cui il quad sia base, rendiamolo bonus
            if (transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite == spriteBase && (transform.GetChild(casella).gameObject.tag != "Preso" && transform.GetChild(casella).gameObject.tag != "Preso2" && transform.GetChild(casella).gameObject.tag != "NonFarciComparireBonus" && transform.GetChild(casella).gameObject.tag != "BloccoGriglia"))
            {
                durata[System.Convert.ToInt16(transform.GetChild(casella).gameObject.name)] = 12;
                transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite = spriteQuattro;
            }
        }
        int probabilita10 = Random.Range(0, 101);
        if (possibilitaOtto > probabilita10)
        {
            int casella = Random.Range(0, 81);
            //Nel caso in cui il quad sia base, rendiamolo bonus
            if (transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite == spriteBase && (transform.GetChild(casella).gameObject.tag != "Preso" && transform.GetChild(casella).gameObject.tag != "Preso2" && transform.GetChild(casella).gameObject.tag != "NonFarciComparireBonus" && transform.GetChild(casella).gameObject.tag != "BloccoGriglia"))
            {
                durata[System.Convert.ToInt16(transform.GetChild(casella).gameObject.name)] = 12;
                transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite = spriteOtto;
            }
        }
        int probabilita11 = Random.Range(0, 101);
        // Bacchetta appears only with more than 19 taken squares and lives 8 moves.
        if (possibilitaBacchetta > probabilita11 && caselle > 19)
        {
            int casella = Random.Range(0, 81);
            //Nel caso in cui il quad sia base, rendiamolo bonus
            if (transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite == spriteBase && (transform.GetChild(casella).gameObject.tag != "Preso" && transform.GetChild(casella).gameObject.tag != "Preso2" && transform.GetChild(casella).gameObject.tag != "NonFarciComparireBonus" && transform.GetChild(casella).gameObject.tag != "BloccoGriglia"))
            {
                // A shorter lifetime than the usual 12.
                durata[System.Convert.ToInt16(transform.GetChild(casella).gameObject.name)] = 8;
                transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite = spriteBacchetta;
            }
        }
        int probabilita12 = Random.Range(0, 101);
        if (possibilitaMacchia > probabilita12)
        {
            int casella = Random.Range(0, 81);
            //Nel caso in cui il quad sia base, rendiamolo bonus
            if (transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite == spriteBase && (transform.GetChild(casella).gameObject.tag != "Preso" && transform.GetChild(casella).gameObject.tag != "Preso2" && transform.GetChild(casella).gameObject.tag != "NonFarciComparireBonus" && transform.GetChild(casella).gameObject.tag != "BloccoGriglia"))
            {
                durata[System.Convert.ToInt16(transform.GetChild(casella).gameObject.name)] = 12;
                transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite = spriteMacchia;
            }
        }
        int probabilita13 = Random.Range(0, 101);
        if (possibilitaMezzo > probabilita13)
        {
            int casella = Random.Range(0, 81);
            //Nel caso in cui il quad sia base, rendiamolo bonus
            if (transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite == spriteBase && (transform.GetChild(casella).gameObject.tag != "Preso" && transform.GetChild(casella).gameObject.tag != "Preso2" && transform.GetChild(casella).gameObject.tag != "NonFarciComparireBonus" && transform.GetChild(casella).gameObject.tag != "BloccoGriglia"))
            {
                durata[System.Convert.ToInt16(transform.GetChild(casella).gameObject.name)] = 12;
                transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite = spriteMezzo;
            }
        }
        int probabilita14 = Random.Range(0, 101);
        if (possibilitaMorte > probabilita14)
        {
            int casella = Random.Range(0, 81);
            //Nel caso in cui il quad sia base, rendiamolo bonus
            if (transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite == spriteBase && (transform.GetChild(casella).gameObject.tag != "Preso" && transform.GetChild(casella).gameObject.tag != "Preso2" && transform.GetChild(casella).gameObject.tag != "NonFarciComparireBonus" && transform.GetChild(casella).gameObject.tag != "BloccoGriglia"))
            {
                // Morte lives 10 moves.
                durata[System.Convert.ToInt16(transform.GetChild(casella).gameObject.name)] = 10;
                transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite = spriteMorte;
            }
        }
        int probabilita15 = Random.Range(0, 101);
        // Cambio appears only with more than 16 taken squares.
        if (possibilitaCambio > probabilita15 && caselle > 16)
        {
            int casella = Random.Range(0, 81);
            //Nel caso in cui il quad sia base, rendiamolo bonus
            if (transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite == spriteBase && (transform.GetChild(casella).gameObject.tag != "Preso" && transform.GetChild(casella).gameObject.tag != "Preso2" && transform.GetChild(casella).gameObject.tag != "NonFarciComparireBonus" && transform.GetChild(casella).gameObject.tag != "BloccoGriglia"))
            {
                durata[System.Convert.ToInt16(transform.GetChild(casella).gameObject.name)] = 12;
                transform.GetChild(casella).GetComponent<SpriteRenderer>().sprite = spriteCambio;
            }
        }
    }

    /// <summary>
    /// Eases the camera background, the indicator colour and the pitch of two audio sources by the
    /// current multiplier. Exact values 1, 2, 4 and so on up to 1024, plus anything from 2048, have
    /// their own branch. Other values above 1 leave the colours unchanged. The tinted branches are
    /// skipped while tinting is off or the indicator shows the malus colour, and the last branch
    /// then eases the background back to inizCamera.
    /// </summary>
    private void ColoriSfondo()
    {
        //inizCamera
        if (abilitaColorSfondo && quadratino.GetComponent<SpriteRenderer>().color != malus && moltiplicatore == 1)
        {
            // Multiplier 1 restores normal pitch and the resting background, and restores presi
            // when the taken colour follows the multiplier.
            audioBack.pitch = 1;
            audioMoltiplicaz.pitch = 1;
            Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, inizCamera, Time.deltaTime * velocitaColorSfondo);
            if (caselleComeMoltiplicatore)
            {
                presi = colorePresiCopia;
            }
        }
        //colore2
        else if (abilitaColorSfondo && quadratino.GetComponent<SpriteRenderer>().color != malus && moltiplicatore == 2)
        {
            // Every tier sets the same pitch on both themes and picks the light or dark colour
            // set.
            if (PlayerPrefs.GetString("TemaAttivato") == "Chiaro")
            {
                audioBack.pitch = 1.05f;
                audioMoltiplicaz.pitch = 1.05f;
                // The indicator takes the tier colour but keeps its current alpha.
                quadratino.GetComponent<SpriteRenderer>().color = new Color(colore2.r, colore2.g, colore2.b, quadratino.GetComponent<SpriteRenderer>().color.a);
                if (cameraComeMoltiplicatore)
                {
                    Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, colore2, Time.deltaTime * velocitaColorSfondo);
                }
                if (caselleComeMoltiplicatore)
                {
                    presi = colore2;
                }
            }
            if (PlayerPrefs.GetString("TemaAttivato") == "Scuro")
            {
                audioBack.pitch = 1.05f;
                audioMoltiplicaz.pitch = 1.05f;
                quadratino.GetComponent<SpriteRenderer>().color = new Color(colore2s.r, colore2s.g, colore2s.b, quadratino.GetComponent<SpriteRenderer>().color.a);
                if (cameraComeMoltiplicatore)
                {
                    Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, colore2s, Time.deltaTime * velocitaColorSfondo);
                }
                if (caselleComeMoltiplicatore)
                {
                    presi = colore2s;
                }
            }
        }
        //colore4
        else if (abilitaColorSfondo && quadratino.GetComponent<SpriteRenderer>().color != malus && moltiplicatore == 4)
        {
            if (PlayerPrefs.GetString("TemaAttivato") == "Chiaro")
            {
                audioBack.pitch = 1.1f;
                audioMoltiplicaz.pitch = 1.1f;
                quadratino.GetComponent<SpriteRenderer>().color = new Color(colore4.r, colore4.g, colore4.b, quadratino.GetComponent<SpriteRenderer>().color.a);
                if (cameraComeMoltiplicatore)
                {
                    Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, colore4, Time.deltaTime * velocitaColorSfondo);
                }
                if (caselleComeMoltiplicatore)
                {
                    presi = colore4;
                }
            }
            if (PlayerPrefs.GetString("TemaAttivato") == "Scuro")
            {
                audioBack.pitch = 1.1f;
                audioMoltiplicaz.pitch = 1.1f;
                quadratino.GetComponent<SpriteRenderer>().color = new Color(colore4s.r, colore4s.g, colore4s.b, quadratino.GetComponent<SpriteRenderer>().color.a);
                if (cameraComeMoltiplicatore)
                {
                    Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, colore4s, Time.deltaTime * velocitaColorSfondo);
                }
                if (caselleComeMoltiplicatore)
                {
                    presi = colore4s;
                }
            }
        }
        //colore8
        else if (abilitaColorSfondo && quadratino.GetComponent<SpriteRenderer>().color != malus && moltiplicatore == 8)
        {
            if (PlayerPrefs.GetString("TemaAttivato") == "Chiaro")
            {
                audioBack.pitch = 1.2f;
                audioMoltiplicaz.pitch = 1.2f;
                quadratino.GetComponent<SpriteRenderer>().color = new Color(colore8.r, colore8.g, colore8.b, quadratino.GetComponent<SpriteRenderer>().color.a);
                if (cameraComeMoltiplicatore)
                {
                    Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, colore8, Time.deltaTime * velocitaColorSfondo);
                }
                if (caselleComeMoltiplicatore)
                {
                    presi = colore8;
                }
            }
            if (PlayerPrefs.GetString("TemaAttivato") == "Scuro")
            {
                audioBack.pitch = 1.2f;
                audioMoltiplicaz.pitch = 1.2f;
                quadratino.GetComponent<SpriteRenderer>().color = new Color(colore8s.r, colore8s.g, colore8s.b, quadratino.GetComponent<SpriteRenderer>().color.a);
                if (cameraComeMoltiplicatore)
                {
                    Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, colore8s, Time.deltaTime * velocitaColorSfondo);
                }
                if (caselleComeMoltiplicatore)
                {
                    presi = colore8s;
                }
            }

            //colore16
        }
        else if (abilitaColorSfondo && quadratino.GetComponent<SpriteRenderer>().color != malus && moltiplicatore == 16)
        {
            if (PlayerPrefs.GetString("TemaAttivato") == "Chiaro")
            {
                audioBack.pitch = 1.25f;
                audioMoltiplicaz.pitch = 1.25f;
                quadratino.GetComponent<SpriteRenderer>().color = new Color(colore16.r, colore16.g, colore16.b, quadratino.GetComponent<SpriteRenderer>().color.a);
                if (cameraComeMoltiplicatore)
                {
                    Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, colore16, Time.deltaTime * velocitaColorSfondo);
                }
                if (caselleComeMoltiplicatore)
                {
                    presi = colore16;
                }
            }
            if (PlayerPrefs.GetString("TemaAttivato") == "Scuro")
            {
                audioBack.pitch = 1.25f;
                audioMoltiplicaz.pitch = 1.25f;
                quadratino.GetComponent<SpriteRenderer>().color = new Color(colore16s.r, colore16s.g, colore16s.b, quadratino.GetComponent<SpriteRenderer>().color.a);
                if (cameraComeMoltiplicatore)
                {
                    Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, colore16s, Time.deltaTime * velocitaColorSfondo);
                }
                if (caselleComeMoltiplicatore)
                {
                    presi = colore16s;
                }
            }
            //colore32
        }
        else if (abilitaColorSfondo && quadratino.GetComponent<SpriteRenderer>().color != malus && moltiplicatore == 32)
        {
            if (PlayerPrefs.GetString("TemaAttivato") == "Chiaro")
            {
                audioBack.pitch = 1.3f;
                audioMoltiplicaz.pitch = 1.3f;
                quadratino.GetComponent<SpriteRenderer>().color = new Color(colore32.r, colore32.g, colore32.b, quadratino.GetComponent<SpriteRenderer>().color.a);
                if (cameraComeMoltiplicatore)
                {
                    Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, colore32, Time.deltaTime * velocitaColorSfondo);
                }
                if (caselleComeMoltiplicatore)
                {
                    presi = colore32;
                }
            }
            if (PlayerPrefs.GetString("TemaAttivato") == "Scuro")
            {
                audioBack.pitch = 1.3f;
                audioMoltiplicaz.pitch = 1.3f;
                quadratino.GetComponent<SpriteRenderer>().color = new Color(colore32s.r, colore32s.g, colore32s.b, quadratino.GetComponent<SpriteRenderer>().color.a);
                if (cameraComeMoltiplicatore)
                {
                    Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, colore32s, Time.deltaTime * velocitaColorSfondo);
                }
                if (caselleComeMoltiplicatore)
                {
                    presi = colore32s;
                }
            }

            //colore64
        }
        else if (abilitaColorSfondo && quadratino.GetComponent<SpriteRenderer>().color != malus && moltiplicatore == 64)
        {
            if (PlayerPrefs.GetString("TemaAttivato") == "Chiaro")
            {
                audioBack.pitch = 1.4f;
                audioMoltiplicaz.pitch = 1.4f;
                quadratino.GetComponent<SpriteRenderer>().color = new Color(colore64.r, colore64.g, colore64.b, quadratino.GetComponent<SpriteRenderer>().color.a);
                if (cameraComeMoltiplicatore)
                {
                    Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, colore64, Time.deltaTime * velocitaColorSfondo);
                }
                if (caselleComeMoltiplicatore)
                {
                    presi = colore64;
                }
            }
            if (PlayerPrefs.GetString("TemaAttivato") == "Scuro")
            {
                audioBack.pitch = 1.4f;
                audioMoltiplicaz.pitch = 1.4f;
                quadratino.GetComponent<SpriteRenderer>().color = new Color(colore64s.r, colore64s.g, colore64s.b, quadratino.GetComponent<SpriteRenderer>().color.a);
                if (cameraComeMoltiplicatore)
                {
                    Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, colore64s, Time.deltaTime * velocitaColorSfondo);
                }
                if (caselleComeMoltiplicatore)
                {
                    presi = colore64s;
                }
            }
            //colore128
        }
        else if (abilitaColorSfondo && quadratino.GetComponent<SpriteRenderer>().color != malus && moltiplicatore == 128)
        {
            if (PlayerPrefs.GetString("TemaAttivato") == "Chiaro")
            {
                audioBack.pitch = 1.5f;
                audioMoltiplicaz.pitch = 1.5f;
                quadratino.GetComponent<SpriteRenderer>().color = new Color(colore128.r, colore128.g, colore128.b, quadratino.GetComponent<SpriteRenderer>().color.a);
                if (cameraComeMoltiplicatore)
                {
                    Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, colore128, Time.deltaTime * velocitaColorSfondo);
                }
                if (caselleComeMoltiplicatore)
                {
                    presi = colore128;
                }
            }
            if (PlayerPrefs.GetString("TemaAttivato") == "Scuro")
            {
                audioBack.pitch = 1.5f;
                audioMoltiplicaz.pitch = 1.5f;
                quadratino.GetComponent<SpriteRenderer>().color = new Color(colore128s.r, colore128s.g, colore128s.b, quadratino.GetComponent<SpriteRenderer>().color.a);
                if (cameraComeMoltiplicatore)
                {
                    Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, colore128s, Time.deltaTime * velocitaColorSfondo);
                }
                if (caselleComeMoltiplicatore)
                {
                    presi = colore128s;
                }
            }
            //colore256
        }
        else if (abilitaColorSfondo && quadratino.GetComponent<SpriteRenderer>().color != malus && moltiplicatore == 256)
        {
            if (PlayerPrefs.GetString("TemaAttivato") == "Chiaro")
            {
                audioBack.pitch = 1.55f;
                audioMoltiplicaz.pitch = 1.55f;
                quadratino.GetComponent<SpriteRenderer>().color = new Color(colore256.r, colore256.g, colore256.b, quadratino.GetComponent<SpriteRenderer>().color.a);
                if (cameraComeMoltiplicatore)
                {
                    Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, colore256, Time.deltaTime * velocitaColorSfondo);
                }
                if (caselleComeMoltiplicatore)
                {
                    presi = colore256;
                }
            }
            if (PlayerPrefs.GetString("TemaAttivato") == "Scuro")
            {
                audioBack.pitch = 1.55f;
                audioMoltiplicaz.pitch = 1.55f;
                quadratino.GetComponent<SpriteRenderer>().color = new Color(colore256s.r, colore256s.g, colore256s.b, quadratino.GetComponent<SpriteRenderer>().color.a);
                if (cameraComeMoltiplicatore)
                {
                    Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, colore256s, Time.deltaTime * velocitaColorSfondo);
                }
                if (caselleComeMoltiplicatore)
                {
                    presi = colore256s;
                }
            }

            //colore512
        }
        else if (abilitaColorSfondo && quadratino.GetComponent<SpriteRenderer>().color != malus && moltiplicatore == 512)
        {
            if (PlayerPrefs.GetString("TemaAttivato") == "Chiaro")
            {
                audioBack.pitch = 1.6f;
                audioMoltiplicaz.pitch = 1.6f;
                quadratino.GetComponent<SpriteRenderer>().color = new Color(colore512.r, colore512.g, colore512.b, quadratino.GetComponent<SpriteRenderer>().color.a);
                if (cameraComeMoltiplicatore)
                {
                    Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, colore512, Time.deltaTime * velocitaColorSfondo);
                }
                if (caselleComeMoltiplicatore)
                {
                    presi = colore512;
                }
            }
            if (PlayerPrefs.GetString("TemaAttivato") == "Scuro")
            {
                audioBack.pitch = 1.6f;
                audioMoltiplicaz.pitch = 1.6f;
                quadratino.GetComponent<SpriteRenderer>().color = new Color(colore512s.r, colore512s.g, colore512s.b, quadratino.GetComponent<SpriteRenderer>().color.a);
                if (cameraComeMoltiplicatore)
                {
                    Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, colore512s, Time.deltaTime * velocitaColorSfondo);
                }
                if (caselleComeMoltiplicatore)
                {
                    presi = colore512s;
                }
            }
            //colore1024
        }
        else if (abilitaColorSfondo && quadratino.GetComponent<SpriteRenderer>().color != malus && moltiplicatore == 1024)
        {
            if (PlayerPrefs.GetString("TemaAttivato") == "Chiaro")
            {
                audioBack.pitch = 1.7f;
                audioMoltiplicaz.pitch = 1.7f;
                quadratino.GetComponent<SpriteRenderer>().color = new Color(colore1024.r, colore1024.g, colore1024.b, quadratino.GetComponent<SpriteRenderer>().color.a);
                if (cameraComeMoltiplicatore)
                {
                    Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, colore1024, Time.deltaTime * velocitaColorSfondo);
                }
                if (caselleComeMoltiplicatore)
                {
                    presi = colore1024;
                }
            }
            if (PlayerPrefs.GetString("TemaAttivato") == "Scuro")
            {
                audioBack.pitch = 1.7f;
                audioMoltiplicaz.pitch = 1.7f;
                quadratino.GetComponent<SpriteRenderer>().color = new Color(colore1024s.r, colore1024s.g, colore1024s.b, quadratino.GetComponent<SpriteRenderer>().color.a);
                if (cameraComeMoltiplicatore)
                {
                    Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, colore1024s, Time.deltaTime * velocitaColorSfondo);
                }
                if (caselleComeMoltiplicatore)
                {
                    presi = colore1024s;
                }
            }

            //colore2048
        }
        else if (abilitaColorSfondo && quadratino.GetComponent<SpriteRenderer>().color != malus && moltiplicatore >= 2048)
        {
            // Every multiplier of 2048 or more shares the top tier, including the 2,000,000,000
            // cap.
            if (PlayerPrefs.GetString("TemaAttivato") == "Chiaro")
            {
                audioBack.pitch = 1.8f;
                audioMoltiplicaz.pitch = 1.8f;
                quadratino.GetComponent<SpriteRenderer>().color = new Color(colore2048.r, colore2048.g, colore2048.b, quadratino.GetComponent<SpriteRenderer>().color.a);
                if (cameraComeMoltiplicatore)
                {
                    Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, colore2048, Time.deltaTime * velocitaColorSfondo);
                }
                if (caselleComeMoltiplicatore)
                {
                    presi = colore2048;
                }
            }
            if (PlayerPrefs.GetString("TemaAttivato") == "Scuro")
            {
                audioBack.pitch = 1.8f;
                audioMoltiplicaz.pitch = 1.8f;
                quadratino.GetComponent<SpriteRenderer>().color = new Color(colore2048s.r, colore2048s.g, colore2048s.b, quadratino.GetComponent<SpriteRenderer>().color.a);
                if (cameraComeMoltiplicatore)
                {
                    Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, colore2048s, Time.deltaTime * velocitaColorSfondo);
                }
                if (caselleComeMoltiplicatore)
                {
                    presi = colore2048s;
                }
            }
        }
        else if (abilitaColorSfondo && quadratino.GetComponent<SpriteRenderer>().color != malus && moltiplicatore > 1)
        {
            //Altri valori del moltiplicatore: lo sfondo resta com'è
        } else
        {
            // Reached when tinting is off or the indicator shows the malus colour; the background
            // returns at twice the usual speed.
            Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, inizCamera, Time.deltaTime * velocitaColorSfondo * 2);
        }
    }

    /// <summary>
    /// Spins the squares queued in daDistruggereNuke around z. When any of them passes 179.5
    /// degrees, or concludi asks for an immediate end, every queued square is reset, the queue is
    /// emptied and the nuke flags are cleared.
    /// </summary>
    private void Nuke()
    {
        if (cancNuke)
        {
            // Null slots are skipped; the queue is filled from the front, but the nuke may fill
            // fewer than 24.
            for (int i = 0; i < daDistruggereNuke.Length; i++)
            {
                if (daDistruggereNuke[i] != null)
                {
                    // Eased turn at 4.5 times deltaTime, a little faster than the line flips.
                    daDistruggereNuke[i].transform.rotation = Quaternion.Lerp(daDistruggereNuke[i].transform.rotation, Quaternion.Euler(new Vector3(0, 0, 179.99f)),Time.deltaTime * 4.5f);
                    // The first square to finish ends the effect for all; break stops the outer
                    // loop from touching the emptied queue.
                    if (daDistruggereNuke[i].transform.rotation.eulerAngles.z >= 179.5f || concludi)
                    {
                        for (int index = 0; index < daDistruggereNuke.Length; index++)
                        {
                            if (daDistruggereNuke[index] != null)
                            {
                                daDistruggereNuke[index].transform.rotation = Quaternion.Euler(Vector3.zero);
                                daDistruggereNuke[index] = null;
                            }
                        }
                        concludi = false;
                        cancNuke = false;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Starts a new game on the same grid. The score, moves, time and resurrection flag are reset,
    /// every square becomes a target with the base sprite, its collider is restored and it gets a
    /// new grey. The jump distances, Carro count and multiplier go back to their starting values.
    /// </summary>
    public void Resetta()
    {
        usatoBonusResurrez = false;
        //Primo passo, reimpostare i punti a 0
        punti = 0;
        //E le mosse
        mosse = 0;
        tempo = 0;
        int i = 0;
        // i follows child order, the same order Start used for coloreIniziale.
        foreach (Transform trans in transform)
        {
            // Every square is tappable, so the first move can start anywhere.
            trans.tag = "Possibile";
            trans.GetComponent<BoxCollider>().size = scalaInizCollider;
            trans.GetComponent<BoxCollider>().enabled = true;
            if (PlayerPrefs.GetString("TemaAttivato") == "Chiaro")
            {
                // The light greys drawn here span 0.905 to 0.95, a slightly wider and darker range
                // than the one Start draws from.
                float randomColor = Random.Range(90.5f, 95);
                float randomColorDiviso = randomColor / 100;
                coloreIniziale[i] = new Color(randomColorDiviso, randomColorDiviso, randomColorDiviso);
            }
            else
            {
                float randomColor = Random.Range(23f, 28f);
                float randomColorDiviso = randomColor / 100;
                coloreIniziale[i] = new Color(randomColorDiviso, randomColorDiviso, randomColorDiviso);
            }
            trans.GetComponent<SpriteRenderer>().color = coloreIniziale[i];
            // Outside tutorials the starting-fade script gets the same grey, so it ends where
            // Colora will hold the square.
            if (!tutorial)
            {
                trans.GetComponent<LerpIniziale>().coloreFinale = coloreIniziale[i];
            }
            trans.GetComponent<SpriteRenderer>().sprite = spriteBase;
            i++;
        }
        // primo pauses Colora and tempo until the next scoring tap.
        primo = true;
        distanzaO = 2;
        mosseCarro = copiaMosseCarro;
        distanzaXY = 3;
        moltiplicatore = 1;
    }
}
