/*
 * Tests for the online challenge. The test plays the opponent through Stanza, the real-time client
 * of PlayGamesPlatform. The constructor registers builders for four scene names, so loading those
 * names recreates them; Lobby and Partita build the lobby and game scenes with the texts and
 * buttons their scripts use. A test drives the flow: choice, Online, ConnectRoom, SchermataOnline,
 * both ready, PartitaOnline, end of the minute, and back to SchermataOnline. Along the way it
 * feeds opponent messages built by Messaggio and reads the player's messages back with Mandati.
 * Progress between games lives in PlayerPrefs keys such as NumeroPartitaOnline and
 * PartitaOnlineMio1 to Mio3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;
using Xunit;

// La sfida online. La prova fa l'avversario: dà la stanza, i suoi messaggi (fatti come li fanno
// i suoi script) e la sua uscita, e legge quello che mandano gli script del giocatore.
public class PartitaOnlineTests : ProvaDiScena
{
    /// <summary>
    /// Read through PlayGamesPlatform.Instance on each access rather than kept in a field.
    /// </summary>
    static RealTimeMultiplayerClient Stanza { get { return PlayGamesPlatform.Instance.RealTime; } }

    /// <summary>
    /// Messages built here start with the byte 1 and the type byte, then the payload;
    /// Messaggio(MessageType.PRONTO) is just those two bytes.
    /// </summary>
    static byte[] Messaggio(MessageType tipo, params byte[] dati)
    {
        return new byte[] { 1, (byte)tipo }.Concat(dati).ToArray();
    }

    static byte[] Aggiornamento(int punti)
    {
        // The payload is the score as 4 BitConverter bytes plus a one-byte false flag, so a
        // message is 7 bytes in all.
        return Messaggio(MessageType.AGGIORNAMENTO, BitConverter.GetBytes(punti).Concat(BitConverter.GetBytes(false)).ToArray());
    }

    /// <summary>
    /// Filters what the player's scripts sent by the two header bytes, so payload reads start at
    /// index 2, as in ToInt32(..., 2) and GetString(..., 2, 5).
    /// </summary>
    static List<byte[]> Mandati(MessageType tipo) { return Stanza.Sent.Where(m => m[0] == 1 && m[1] == (byte)tipo).ToList(); }

    public PartitaOnlineTests()
    {
        // Italian is set so texts can be compared in Italian; Mario is the local name expected in
        // the NOME message and in the participants line.
        PlayerPrefs.SetInt("Lingua", (int)LANGUAGE.ITALIAN);
        PlayGamesPlatform.Activate().PlayerName = "Mario";
        Social.localUser.Authenticate(null);
        Host.RegisterScene("Online", () => new GameObject("Script", typeof(AvviaPartitaOnline)));
        Host.RegisterScene("SchermataOnline", Lobby);
        Host.RegisterScene("PartitaOnline", Partita);
        Host.RegisterScene("DiPassaggioOnline", () => new GameObject("Script", typeof(RiavviaPartitaOnline)));
    }

    static void Lobby()
    {
        Telecamera();
        GameObject script = new GameObject("Script", typeof(GestisciLerp), typeof(GestionePartitaOnline));
        GestionePartitaOnline lobby = script.GetComponent<GestionePartitaOnline>();
        lobby.mio1 = Testo("Mio1"); lobby.mio2 = Testo("Mio2"); lobby.mio3 = Testo("Mio3");
        lobby.suo1 = Testo("Suo1"); lobby.suo2 = Testo("Suo2"); lobby.suo3 = Testo("Suo3");
        lobby.sommamia = Testo("SommaMia");
        lobby.sommasua = Testo("SommaSua");
        lobby.testoInAttesa = Testo("InAttesa");
        lobby.partecipanti = Testo("Partecipanti");
        lobby.bottoneAvvia = Bottone("AvviaPartita", 0, -3);
        lobby.bottoneRivincita = Bottone("RiavviaPartita", 0, -4);
        // The rematch button starts hidden. GameObject.Find skips inactive objects, so the tests
        // can tell which of the two buttons is showing.
        lobby.bottoneRivincita.SetActive(false);
        // The disconnect window is its own object; its Finestra child, holding the OK button, is
        // expected to stay inactive until the opponent leaves.
        GestisciFinestraDisconnesso disconnesso = new GameObject("Disconnesso", typeof(GestisciLerp), typeof(GestisciFinestraDisconnesso)).GetComponent<GestisciFinestraDisconnesso>();
        disconnesso.finestra = new GameObject("Finestra");
        Bottone("OkDisconnesso", 0, 2, disconnesso.finestra.transform);
    }

    static void Partita()
    {
        // The online game reuses the infinite game scene, then switches it to online mode.
        GrigliaDiGioco g = PartitaInfinito.Costruisci();
        g.partitaOnline = true;
        g.arcade = g.inf = false;
        g.accettaInput = true;
        g.stato = Testo("Stato");
        g.stato.gameObject.AddComponent<StatoOnline>();
        g.testoPuntiAvv = Testo("PuntiAvversario");
        g.testoNomeAvv = Testo("NomeAvversario");
        g.testoPuntiMio = Testo("PuntiMiei");
        g.testoNomeMio = Testo("NomeMio");
        g.testoTempo = Testo("TempoOnline");
        // Two distinct Font objects, so Assert.Same can tell which font marks the leading score.
        g.vantaggio = new Font("Vantaggio");
        g.disvantaggio = new Font("Svantaggio");
        Sconfitta sconfitta = g.GetComponent<Sconfitta>();
        sconfitta.arcade = false;
        // Sconfitta is pointed at SchermataOnline, where the tests expect to return after the
        // minute.
        sconfitta.livello = "SchermataOnline";
    }

    static void SceltaOnline()
    {
        // Built under the name SceltaOnline, the level expected after OK in the disconnect window.
        Host.BuildScene(() =>
        {
            Telecamera();
            ScegliModalitaOnline scelta = new GameObject("Script", typeof(ScegliModalitaOnline)).GetComponent<ScegliModalitaOnline>();
            scelta.veloce = Bottone("Veloce", 0, 1);
            scelta.invita = Bottone("Invita", 0, -1);
            scelta.guardaInviti = Bottone("GuardaInviti", 0, -3);
            scelta.testo = Testo("Stato").gameObject;
        }, "SceltaOnline");
        Host.Step();
    }

    // Partita veloce: la scena Online chiede la stanza, l'avversario arriva e si va alla lobby.
    void EntraNellaStanza()
    {
        Host.BuildScene(() => new GameObject("Script", typeof(AvviaPartitaOnline)), "Online");
        Host.Step();
        // ConnectRoom plays the opponent joining; the two steps after it let the lobby load and
        // send the player's name.
        Stanza.ConnectRoom();
        Host.Step();
        Host.Step();
    }

    void Pronti()
    {
        // The player taps, the opponent answers PRONTO, and 0.7 s lets the game scene load.
        Host.Tap(GameObject.Find("AvviaPartita"));
        Stanza.ReceiveFromOpponent(Messaggio(MessageType.PRONTO));
        Host.Run(0.7f);
    }

    [Fact]
    public void LaPartitaVeloceChiedeUnaStanzaEAllaConnessionePreparaUnaNuovaSfida()
    {
        // Leftovers from an earlier match: a new connection must reset the count to 0 and the
        // scores to -.
        PlayerPrefs.SetInt("NumeroPartitaOnline", 3);
        PlayerPrefs.SetString("PartitaOnlineMio2", "900");
        SceltaOnline();

        Host.Tap(GameObject.Find("Veloce"));
        // After 0.6 s the Online scene is loaded, has asked for a quick room and has set
        // MultiplayerController.Instance as the room listener.
        Host.Run(0.6f);
        Assert.Equal("Online", Application.loadedLevelName);
        Assert.Equal("quick", Stanza.Request);
        Assert.Same(MultiplayerController.Instance, Stanza.Listener);

        Stanza.ConnectRoom();
        Host.Step();
        Assert.Equal("SchermataOnline", Application.loadedLevelName);
        Assert.Equal(0, PlayerPrefs.GetInt("NumeroPartitaOnline"));
        Assert.Equal("-", PlayerPrefs.GetString("PartitaOnlineMio2"));
    }

    [Fact]
    public void GliInvitiSiMandanoSiGuardanoESiAccettano()
    {
        SceltaOnline();

        Host.Tap(GameObject.Find("Invita"));
        // Each button leaves its request in Stanza.Request: invitation screen for Invita, inbox
        // for GuardaInviti. Accepting an incoming invitation records invitation plus its id and
        // goes to the lobby.
        Assert.Equal("invitation screen", Stanza.Request);
        Assert.Equal("Attendi...", GameObject.Find("Stato").GetComponent<TextMesh>().text);
        Host.Tap(GameObject.Find("GuardaInviti"));
        Assert.Equal("inbox", Stanza.Request);

        Stanza.ReceiveInvitation(new Invitation("invito1", Stanza.Opponent), false);
        Host.Step();
        Assert.Equal("invitation invito1", Stanza.Request);
        Assert.Equal("SchermataOnline", Application.loadedLevelName);
    }

    [Fact]
    public void NellaLobbySiScambianoINomiEQuandoSonoProntiEntrambiSiGioca()
    {
        EntraNellaStanza();
        // The NOME payload is the ASCII name from index 2: 5 bytes for Mario.
        Assert.Equal("Mario", Encoding.ASCII.GetString(Mandati(MessageType.NOME)[0], 2, 5));

        Stanza.ReceiveFromOpponent(Messaggio(MessageType.NOME, Encoding.ASCII.GetBytes("Luigi")));
        Host.Step();
        Assert.Equal("Mario VS. Luigi", GameObject.Find("Partecipanti").GetComponent<TextMesh>().text);

        Host.Tap(GameObject.Find("AvviaPartita"));
        // The tap counts a new game at once and sends PRONTO, but with the opponent not ready the
        // lobby is still loaded after 1 s.
        Assert.Equal(1, PlayerPrefs.GetInt("NumeroPartitaOnline"));
        Assert.NotEmpty(Mandati(MessageType.PRONTO));
        Host.Run(1);
        Assert.Equal("SchermataOnline", Application.loadedLevelName);

        Stanza.ReceiveFromOpponent(Messaggio(MessageType.PRONTO));
        Host.Run(0.7f);
        Assert.Equal("PartitaOnline", Application.loadedLevelName);
        // Once the game scene is up, the last IN_GIOCO sent carries true in its payload byte.
        Assert.True(BitConverter.ToBoolean(Mandati(MessageType.IN_GIOCO).Last(), 2));
    }

    // Anche in inglese, un secondo tocco mentre si aspetta l'avversario non conta un'altra partita.
    [Fact]
    public void InIngleseUnSecondoToccoInAttesaNonContaUnAltraPartita()
    {
        PlayerPrefs.SetInt("Lingua", (int)LANGUAGE.ENGLISH);
        EntraNellaStanza();
        Host.Tap(GameObject.Find("AvviaPartita"));
        Host.Tap(GameObject.Find("AvviaPartita"));
        Assert.Equal("Waiting for opponent...", GameObject.Find("InAttesa").GetComponent<TextMesh>().text);
        // Two taps count only one game, and the waiting text appears in English.
        Assert.Equal(1, PlayerPrefs.GetInt("NumeroPartitaOnline"));
    }

    [Fact]
    public void IlTurnoDuraUnMinutoDalPrimoAggiornamentoDellAvversarioEPoiSiSalvanoIPunteggi()
    {
        EntraNellaStanza();
        Pronti();
        GrigliaDiGioco g = GameObject.Find("Griglia").GetComponent<GrigliaDiGioco>();
        TextMesh stato = GameObject.Find("Stato").GetComponent<TextMesh>();
        Host.Run(1);
        // One second in, the timer still reads 60: it starts only with the opponent's first
        // update.
        Assert.Equal("In attesa dell'avversario...", stato.text);
        Assert.Equal(60, g.tempoOnline);

        Stanza.ReceiveFromOpponent(Aggiornamento(0));
        Host.Run(3.1f);
        // 3.1 s after that update, the status text is blank.
        Assert.Equal(" ", stato.text);
        Tocca(g, "44", "14");
        // After taps on 44 and 14, the last update sent carries the 2 points.
        Assert.Equal(2, BitConverter.ToInt32(Mandati(MessageType.AGGIORNAMENTO).Last(), 2));

        Stanza.ReceiveFromOpponent(Aggiornamento(1500));
        Host.Step();
        // The opponent's 1500 is shown with a dot between thousands; being ahead, the opponent's
        // score takes vantaggio and the player's takes disvantaggio.
        Assert.Equal("1.500", GameObject.Find("PuntiAvversario").GetComponent<TextMesh>().text);
        Assert.Same(g.vantaggio, GameObject.Find("PuntiAvversario").GetComponent<TextMesh>().font);
        Assert.Same(g.disvantaggio, GameObject.Find("PuntiMiei").GetComponent<TextMesh>().font);

        // The minute ends: FINE_PARTITA is sent, the player's 2 is saved as game 1, and the scene
        // returns to the lobby.
        Host.Run(60);
        Assert.NotEmpty(Mandati(MessageType.FINE_PARTITA));
        Assert.Equal("2", PlayerPrefs.GetString("PartitaOnlineMio1"));
        Assert.Equal("SchermataOnline", Application.loadedLevelName);

        // The opponent's end message carries a float and a false flag. The stored opponent score
        // stays the 1500 of its last update, read after stripping separators, and the opponent is
        // no longer marked in game.
        Stanza.ReceiveFromOpponent(Messaggio(MessageType.FINE_PARTITA, BitConverter.GetBytes(789f).Concat(BitConverter.GetBytes(false)).ToArray()));
        Assert.Equal(1500, int.Parse(PlayerPrefs.GetString("PartitaOnlineSuo1").Replace(",", "").Replace(".", "")));
        Assert.False(MultiplayerController.Instance.avversarioInGioco);
    }

    [Fact]
    public void DopoTrePartiteChiVinceHaDueCreditiEPuoChiedereLaRivincita()
    {
        EntraNellaStanza();
        // Three games already played, stored as strings, some with thousands separators.
        PlayerPrefs.SetInt("NumeroPartitaOnline", 3);
        PlayerPrefs.SetString("PartitaOnlineMio1", "1,000");
        PlayerPrefs.SetString("PartitaOnlineMio2", "20");
        PlayerPrefs.SetString("PartitaOnlineMio3", "3");
        PlayerPrefs.SetString("PartitaOnlineSuo1", "500");
        PlayerPrefs.SetString("PartitaOnlineSuo2", "400");
        PlayerPrefs.SetString("PartitaOnlineSuo3", "1");
        Application.LoadLevel("SchermataOnline");
        Host.Run(0.5f);

        // 1,000 + 20 + 3 = 1,023 against 500 + 400 + 1 = 901, so the player wins 2 credits and
        // Avvia is hidden in favour of the rematch button. The Replace accepts either separator.
        Assert.Equal("1,023", GameObject.Find("SommaMia").GetComponent<TextMesh>().text.Replace(".", ","));
        Assert.Equal("901", GameObject.Find("SommaSua").GetComponent<TextMesh>().text);
        Assert.Equal(2, PlayerPrefs.GetInt("Crediti"));
        Assert.Null(GameObject.Find("AvviaPartita"));

        // The rematch passes through DiPassaggioOnline without paying the credits again. After 0.4
        // s it returns to a fresh lobby: count 0, scores reset to -, and Avvia shown again.
        Host.Tap(GameObject.Find("RiavviaPartita"));
        Stanza.ReceiveFromOpponent(Messaggio(MessageType.PRONTO));
        Host.Run(0.7f);
        Assert.Equal("DiPassaggioOnline", Application.loadedLevelName);
        Assert.Equal(2, PlayerPrefs.GetInt("Crediti"));
        Host.Run(0.4f);

        Assert.Contains(Stanza.Sent, m => m[0] == (byte)MessageType.RIAVVIA);
        Assert.Equal("SchermataOnline", Application.loadedLevelName);
        Assert.Equal(0, PlayerPrefs.GetInt("NumeroPartitaOnline"));
        Assert.Equal("-", PlayerPrefs.GetString("PartitaOnlineSuo3"));
        Assert.NotNull(GameObject.Find("AvviaPartita"));
    }

    [Fact]
    public void UnaPartitaSopraIMillePuntiEUnaNonGiocataNonFermanoLaLobby()
    {
        EntraNellaStanza();
        PlayerPrefs.SetInt("NumeroPartitaOnline", 1);
        // A score with a separator must still sum, and an empty opponent score shows as /. The
        // lobby then starts the second game without errors.
        PlayerPrefs.SetString("PartitaOnlineMio1", "1,234");
        PlayerPrefs.SetString("PartitaOnlineSuo1", "");
        Application.LoadLevel("SchermataOnline");
        Host.Run(0.2f);

        Assert.Equal("1,234", GameObject.Find("SommaMia").GetComponent<TextMesh>().text);
        Assert.Equal("/", GameObject.Find("Suo1").GetComponent<TextMesh>().text);
        Host.Tap(GameObject.Find("AvviaPartita"));
        Assert.Equal(2, PlayerPrefs.GetInt("NumeroPartitaOnline"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void SeLAvversarioEsceCompareLaFinestraEOkTornaAllaScelta()
    {
        EntraNellaStanza();
        // The window starts hidden.
        GameObject finestra = GameObject.Find("Disconnesso").GetComponent<GestisciFinestraDisconnesso>().finestra;
        Assert.False(finestra.activeSelf);

        // esce a metà di una partita
        Stanza.ReceiveFromOpponent(Messaggio(MessageType.IN_GIOCO, BitConverter.GetBytes(true)));
        // The opponent leaves while marked in game, and one step shows the window.
        Stanza.OpponentLeaves();
        Host.Step();
        Assert.True(finestra.activeSelf);

        Host.Tap(GameObject.Find("OkDisconnesso"));
        Host.Run(0.7f);
        // OK leads back to SceltaOnline after 0.7 s.
        Assert.Equal("SceltaOnline", Application.loadedLevelName);

        // la stanza dopo non si porta dietro l'avversario di prima
        EntraNellaStanza();
        // The new room starts with the window hidden, and both sides can ready up into a game.
        Assert.False(GameObject.Find("Disconnesso").GetComponent<GestisciFinestraDisconnesso>().finestra.activeSelf);
        Pronti();
        Assert.Equal("PartitaOnline", Application.loadedLevelName);
    }
}
