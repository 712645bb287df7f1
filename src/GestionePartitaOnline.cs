using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
//funzione utilizzata per il diaglogo del Google Play Game Service
using GooglePlayGames;
using System.Text;

public class GestionePartitaOnline : MonoBehaviour, MPUpdateListener {
    public TextMesh mio1;
    public TextMesh mio2;
    public TextMesh mio3;
    public TextMesh suo1;
    public TextMesh suo2;
    public TextMesh suo3;
    public TextMesh sommamia;
    public TextMesh sommasua;

    //riferimento al testo di attesa
    public TextMesh testoInAttesa;

    //riferimento al windows object
    GameObject[] tutto;

    //bool per regolare il codice
    public bool preso;
    public bool pronto;

    //riferimento al window text dei partecipanti
    public TextMesh partecipanti;

    //variabile per contenere il tempo finchè non arriva a zero, caso in cui cambierà schermata
    public float tempo = 0.55f;
    float tempino = 0.2f;
    float copiaTempo;

    List<byte> _updateMessage;
    byte _protocolVersion = (byte) 1;

    public bool finita1;
    public bool finita2;

    public GameObject bottoneAvvia;
    public GameObject bottoneRivincita;

    bool mandatoPronto;
    bool aggiuntiCrediti;

    int m1;
    int m2;
    int m3;
    int s1;
    int s2;
    int s3;

    //variabile contenente il numero di volte da inviare il messaggio col nome, per inviarlo più di una volta e quasi sicuramente arrivare a dialogo iniziato
    int volteNome = 4;


	// Use this for initialization
	void Awake () {
        //se ho già finito di giocare e sono la squadra blu ricordo che il primo non può più giocare
        if (PlayerPrefs.GetInt("NumeroPartitaOnline") >= 3) {
            finita1 = true;
        }

        //attivo il bottone solo se il secondo non ha ancora giocato
        if (finita1) {
            bottoneAvvia.SetActive(false);
        }

        //se ho finito di giocare sono il secondo giocatore e l'avversario non è in gioco allora ho già finito tutti e due
        if (finita1 && !MultiplayerController.Instance.avversarioInGioco) {
            finita2 = true;
        }

        _updateMessage = new List<byte>(2 + GooglePlayGames.PlayGamesPlatform.Instance.localUser.userName.Length);
        MultiplayerController.Instance.avversarioPronto = false;
        preso = false;
        pronto = false;

        //prendo tutti gli elementi presenti nella schermata
        tutto = FindObjectsOfType<GameObject>();

        copiaTempo = tempo;

        //assegno agli elementi di testo i valori salvati nelle PlayerPrefs
        mio1.text = PlayerPrefs.GetString("PartitaOnlineMio1");
        mio2.text = PlayerPrefs.GetString("PartitaOnlineMio2");
        mio3.text = PlayerPrefs.GetString("PartitaOnlineMio3");
        suo1.text = PlayerPrefs.GetString("PartitaOnlineSuo1");
        suo2.text = PlayerPrefs.GetString("PartitaOnlineSuo2");
        suo3.text = PlayerPrefs.GetString("PartitaOnlineSuo3");
        if (finita1 && finita2) {
            sommamia.text = (Numero(mio1.text) + Numero(mio2.text) + Numero(mio3.text)).ToString("N0");
            sommasua.text = (Numero(suo1.text) + Numero(suo2.text) + Numero(suo3.text)).ToString("N0");
        }

        //assegno il valore "/" se le PlayerPrefs contengono la stringa vuota e non su una variabile, perchè altrimenti la vedrei sempre vuota nella schermata anche se la stringa dentro è il valore "/"
        if (PlayerPrefs.GetString("PartitaOnlineMio1") == string.Empty) {
            PlayerPrefs.SetString("PartitaOnlineMio1", "/");
        }
        if (PlayerPrefs.GetString("PartitaOnlineMio2") == string.Empty) {
            PlayerPrefs.SetString("PartitaOnlineMio2", "/");
        }
        if (PlayerPrefs.GetString("PartitaOnlineMio3") == string.Empty) {
            PlayerPrefs.SetString("PartitaOnlineMio3", "/");
        }
        if (PlayerPrefs.GetString("PartitaOnlineSuo1") == string.Empty) {
            PlayerPrefs.SetString("PartitaOnlineSuo1", "/");
        }
        if (PlayerPrefs.GetString("PartitaOnlineSuo2") == string.Empty) {
            PlayerPrefs.SetString("PartitaOnlineSuo2", "/");
        }
        if (PlayerPrefs.GetString("PartitaOnlineSuo3") == string.Empty) {
            PlayerPrefs.SetString("PartitaOnlineSuo3", "/");
        }

        MultiplayerController.Instance.updateListener = this;
        MultiplayerController.Instance.InGioco(false);

        //mando l'altro giocatore il messaggio col tag per la variabile nomePresente settata a true
        _updateMessage.Clear();
        _updateMessage.Add(_protocolVersion);
        _updateMessage.Add((byte)MessageType.NOME);
        byte[] dati = _updateMessage.ToArray();
        byte[] dati2 = Encoding.ASCII.GetBytes(GooglePlayGames.PlayGamesPlatform.Instance.GetUserDisplayName());
        byte[] arrayconcat = new byte[dati.Length+dati2.Length];
        System.Array.Copy(dati, 0, arrayconcat, 0, dati.Length);
        System.Array.Copy(dati2, 0, arrayconcat, dati.Length, dati2.Length);
        GooglePlayGames.PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, arrayconcat);
	}

    void Start() {
        //le variabili bool delle partita devono essere false così che non possa interferire con la prossima passando alla schermata di questa sezione e a giocare se io sono già pronto
        MultiplayerController.Instance.avversarioPronto = false;
    }

    //i punteggi sono scritti con i separatori delle migliaia; un trattino o uno slash valgono zero
    static int Numero(string testo) {
        int numero;
        int.TryParse(testo.Replace(",", string.Empty).Replace(".", string.Empty), out numero);
        return numero;
    }

    public void UpdateReceivedMenu(bool prontoA) {

    }

    public void UpdateReceived(string id, int perso, bool punti) {

    }
	
	// Update is called once per frame
	void Update () {
        //dialoghi scorrevoli
        if (testoInAttesa.text != "In attesa dell'avversario..." && testoInAttesa.text != "Waiting for opponent...") {
            if (MultiplayerController.Instance.avversarioInGioco) {
                if (PlayerPrefs.GetInt("Lingua") == (int)LANGUAGE.ITALIAN) {
                    testoInAttesa.text = "In attesa che l'avversario finisca il turno";
                }
                if (PlayerPrefs.GetInt("Lingua") == (int)LANGUAGE.ENGLISH) {
                    testoInAttesa.text = "Waiting for opponent to finish game...";
                }
            }
            else {
                testoInAttesa.text = string.Empty;
            }
        }

        //se scrivo la virgola la sostituisco col punto in modo da convertire la mia stringa in un valore di tipo intero
        mio1.text = mio1.text.Replace(",",".");
        mio2.text = mio2.text.Replace(",",".");
        mio3.text = mio3.text.Replace(",",".");
        suo1.text = suo1.text.Replace(",",".");
        suo2.text = suo2.text.Replace(",",".");
        suo3.text = suo3.text.Replace(",",".");

        //converto in intero le stringhe dei testi uscenti che all'interno hanno numeri, perchè se hanno trattini e/o slash allora non compare niente
        if (mio1.text != "-") {
            m1 = Numero(mio1.text);
        }
        if (mio2.text != "-") {
            m2 = Numero(mio2.text);
        }
        if (mio3.text != "-") {
            m3 = Numero(mio3.text);
        }
        if (suo1.text != "-") {
            s1 = Numero(suo1.text);
        }
        if (suo2.text != "-") {
            s2 = Numero(suo2.text);
        }
        if (suo3.text != "-") {
            s3 = Numero(suo3.text);
        }

        //assegno alle somme i valori delle variabili, che in caso di "-" danno comunque zero
        sommamia.text = (m1+m2+m3).ToString("N0");
        sommasua.text = (s1+s2+s3).ToString("N0");

        //se ho finito entrambi tolgo l'opzione di giocare, mostro quella della rivincita e abilito il codice di stampa delle scritte dell'ultima schermata in lerp
        if (finita1 && finita2) {
            bottoneAvvia.SetActive(false);
            bottoneRivincita.SetActive(true);
            gameObject.GetComponent<GestisciLerp>().Awake();
        }

        //se ho finito di giocare e l'altro non ha iniziato serve un altro controllo, perchè in awake controlla solo la variabile finita1
        if (finita1 && !MultiplayerController.Instance.avversarioInGioco) {
            finita2 = true;
        }

        //se ho finito tutti e due e il mio punteggio è maggiore guadagno due crediti
        if (finita1 && finita2 && ((m1+m2+m3) > (s1+s2+s3)) && !aggiuntiCrediti) {
            PlayerPrefs.SetInt("Crediti",PlayerPrefs.GetInt("Crediti")+2);
            aggiuntiCrediti = true;
        }

        //se l'utente è pronto inizio la partita
        if (preso && !mandatoPronto) {
            MultiplayerController.Instance.updateListener = this;
            MultiplayerController.Instance.MandaPronto();
            mandatoPronto = true;
        }

        //se le volte da ribadire sono superiori a zero mando il messaggio col tag nomePresente in modo che tutti due sappiano il nome dell'avversario
        if (volteNome > 0) {
            _updateMessage.Clear();
            _updateMessage.Add(_protocolVersion);
            _updateMessage.Add((byte)MessageType.NOME);
            byte[] dati = _updateMessage.ToArray();
            byte[] dati2 = Encoding.ASCII.GetBytes(GooglePlayGames.PlayGamesPlatform.Instance.GetUserDisplayName());
            byte[] arrayconcat = new byte[dati.Length+dati2.Length];
            System.Array.Copy(dati, 0, arrayconcat, 0, dati.Length);
            System.Array.Copy(dati2, 0, arrayconcat, dati.Length, dati2.Length);
            GooglePlayGames.PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, arrayconcat);
            volteNome--;
        }

        //scrivo i due nomi presenti nel testo appena l'informazione su quello avversario è arrivata 
        if (PlayerPrefs.GetString("NomeAvversario") != string.Empty) {
            partecipanti.text = GooglePlayGames.PlayGamesPlatform.Instance.localUser.userName + " VS. " + PlayerPrefs.GetString("NomeAvversario");
        }

        //assegno agli elementi di testo i valori salvati nelle PlayerPrefs, ho dovuto riassegnare i valori ai window text sia all'inizio che qui, perchè mi pare si caricava solo all'inizio
        mio1.text = PlayerPrefs.GetString("PartitaOnlineMio1");
        mio2.text = PlayerPrefs.GetString("PartitaOnlineMio2");
        mio3.text = PlayerPrefs.GetString("PartitaOnlineMio3");
        suo1.text = PlayerPrefs.GetString("PartitaOnlineSuo1");
        suo2.text = PlayerPrefs.GetString("PartitaOnlineSuo2");
        suo3.text = PlayerPrefs.GetString("PartitaOnlineSuo3");

        //se premo sul pulsante di avvio partita passo alla scena dei dialoghi
        if (Input.GetMouseButtonDown(0) && !MultiplayerController.Instance.avversarioInGioco && testoInAttesa.text != "In attesa dell'avversario..." && testoInAttesa.text != "Waiting for opponent...") {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		    RaycastHit hit;
			if (Physics.Raycast(ray, out hit)) {
                if (hit.collider.gameObject.name == "AvviaPartita") {
                    //comunico alle playerPrefs il numero di partita che sto per provare
                    PlayerPrefs.SetInt("NumeroPartitaOnline",PlayerPrefs.GetInt("NumeroPartitaOnline")+1);
                    if (PlayerPrefs.GetInt("Lingua") == (int)LANGUAGE.ITALIAN) {
                        testoInAttesa.text = "In attesa dell'avversario...";
                    }
                    if (PlayerPrefs.GetInt("Lingua") == (int)LANGUAGE.ENGLISH) {
                        testoInAttesa.text = "Waiting for opponent...";
                    }
                    preso = true;
                    MultiplayerController.Instance.updateListener = this;
                    MultiplayerController.Instance.MandaPronto();
                }
                if (hit.collider.gameObject.name == "RiavviaPartita") {
                    if (PlayerPrefs.GetInt("Lingua") == (int)LANGUAGE.ITALIAN) {
                        testoInAttesa.text = "In attesa dell'avversario...";
                    }
                    if (PlayerPrefs.GetInt("Lingua") == (int)LANGUAGE.ENGLISH) {
                        testoInAttesa.text = "Waiting for opponent...";
                    }
                    preso = true;
                    MultiplayerController.Instance.updateListener = this;
                    MultiplayerController.Instance.MandaPronto();
                }
		    }
        }

        //se l'avversario ha premuto per iniziare la partita lo segno come pronto
        if (MultiplayerController.Instance.avversarioPronto) {
            pronto=true;
        }
        
        if (MultiplayerController.Instance.avversarioPronto && preso) {
            //la prima volta che passo di qui (tempo ancora alla copia, cioèancora al valore iniziale) prendo tutti gli elementi e ne uso lo script LerpIniziale con l'apposita funzione (Scambia) per abilitare il getcomponent del codice con cui eseguire sull'elemento il lerp
            if (tempo == copiaTempo) {
                tutto = FindObjectsOfType<GameObject>();
                for (int i = 0; i < tutto.Length; i++) {
                    if (tutto[i].GetComponent<LerpIniziale>() != null) {
                        tutto[i].GetComponent<LerpIniziale>().Scambia();
                    } 
                }
            }
            tempo-=Time.deltaTime;
            if (tempo < 0) {
                //se ho finito tutti e due le partite allora azzero PlayerPrefs e carico l'apposita schermata di passaggio online per far scegliere se giocare la rivincita o uscire
                if (finita1 && finita2) {
                    MultiplayerController.Instance.uscito = false;
                    PlayerPrefs.SetInt("NumeroPartitaOnline", 0);
                    PlayerPrefs.SetString("PartitaOnlineSuo3", "-");
                    PlayerPrefs.SetString("PartitaOnlineSuo2", "-");
                    PlayerPrefs.SetString("PartitaOnlineSuo1", "-");
                    PlayerPrefs.SetString("PartitaOnlineMio1", "-");
                    PlayerPrefs.SetString("PartitaOnlineMio2", "-");
                    PlayerPrefs.SetString("PartitaOnlineMio3", "-");

                    MultiplayerController.Instance.avversarioPronto = false;
                    MultiplayerController.Instance.avversarioInGioco = true;
                    MultiplayerController.Instance.InGioco(true);
                    mandatoPronto = false;

                    finita1 = false;
                    finita2 = false;

                    Application.LoadLevel("DiPassaggioOnline");
                }
                else {
                    MultiplayerController.Instance.avversarioPronto = false;
                    MultiplayerController.Instance.avversarioInGioco = true;
                    MultiplayerController.Instance.InGioco(true);
                    mandatoPronto = false;

                    Application.LoadLevel("PartitaOnline");
                }
            }
        }
	}
}
