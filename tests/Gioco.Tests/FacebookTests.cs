/*
 * Tests logging in, sharing the game or a score, inviting friends and the friends' leaderboard. A
 * test logs in through Accedi when it needs to, builds a scene with Scena or Host and taps
 * buttons. It then checks FB.Posts, FB.Requests, FB.Scores and FB.Calls, along with credits in
 * PlayerPrefs and the level loaded.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

// Facebook.
public class FacebookTests : ProvaDiScena
{
    /// <summary>
    /// Every test that needs a signed-in user calls this before building its scene.
    /// </summary>
    static void Accedi() { FB.Login("public_profile", null); }

    /// <summary>
    /// Builds a scene with a camera, a GestisciLerp script and the given objects, then runs one
    /// frame so the scene is set up before any tap.
    /// </summary>
    static void Scena(System.Action oggetti)
    {
        Host.BuildScene(() =>
        {
            Telecamera();
            new GameObject("Script", typeof(GestisciLerp));
            oggetti();
        });
        Host.Step();
    }

    // Il modello (spento) di una riga della classifica, e il contenitore delle righe.
    static GameObject Modello(out GameObject lista)
    {
        lista = new GameObject("Lista");
        GameObject riga = new GameObject("Riga");
        Testo("FriendName").transform.parent = riga.transform;
        Testo("FriendScore").transform.parent = riga.transform;
        // The template is switched off so that only its copies placed under Lista show up; since
        // it is not a child of Lista, Righe never reads it.
        riga.SetActive(false);
        return riga;
    }

    static List<string> Righe()
    {
        // Reads each child of Lista in order as name, space, score, so the expected arrays also
        // fix the row order.
        return GameObject.Find("Lista").transform.Cast<Transform>()
            .Select(r => r.FindChild("FriendName").GetComponent<TextMesh>().text + " " + r.FindChild("FriendScore").GetComponent<TextMesh>().text).ToList();
    }

    [Fact]
    public void IlBottoneCollegaAFacebookEMostraConnesso()
    {
        GameObject connesso = null, disconnesso = null;
        Scena(() =>
        {
            Bottone("Facebook", 0, 0).AddComponent<CollegatiAFacebook>();
            ConnessoSuFB stato = new GameObject("Stato", typeof(ConnessoSuFB)).GetComponent<ConnessoSuFB>();
            stato.aggiorna = true;
            connesso = stato.connesso = new GameObject("Connesso");
            disconnesso = stato.disconnesso = new GameObject("Disconnesso");
        });
        // One frame after building, the connected object is still off because no login has
        // happened yet.
        Assert.False(connesso.activeSelf);

        Host.Tap(GameObject.Find("Facebook"));

        Assert.True(FB.IsLoggedIn);
        Assert.True(connesso.activeSelf);
        Assert.False(disconnesso.activeSelf);
    }

    [Fact]
    public void CondividereIlGiocoDaVentiCrediti()
    {
        PlayerPrefs.SetInt("Lingua", (int)LANGUAGE.ENGLISH);
        Accedi();
        Scena(() => Bottone("Condividi", 0, 0).AddComponent<CondividiFB>());

        Host.Tap(GameObject.Find("Condividi"));

        Assert.Equal("Play with 9x9!", FB.Posts.Single()["name"]);
        // Sharing the game is expected to grant 20 credits and remove the share button, which
        // GameObject.Find then no longer returns.
        Assert.Equal(20, PlayerPrefs.GetInt("Crediti"));
        Assert.Null(GameObject.Find("Condividi"));
    }

    [Fact]
    public void CondividereIlPunteggioPubblicaLUltimaPartita()
    {
        PlayerPrefs.SetInt("Lingua", (int)LANGUAGE.ITALIAN);
        PlayerPrefs.SetInt("UltimaPartita", 1234);
        Accedi();
        Scena(() => Bottone("Punteggio", 0, 0).AddComponent<CondividiPunteggio>().infinito = true);

        Host.Tap(GameObject.Find("Punteggio"));

        // 1234 appears as 1.234, with a dot between thousands, in the Italian message.
        Assert.Equal("Ho raggiunto 1.234 punti nella modalità Infinito!", FB.Posts.Single()["name"]);
    }

    [Fact]
    public void InvitareGliAmiciDaUnCreditoOgniDueEPoiIlBottoneSparisce()
    {
        // un telefono in spagnolo: il primo avvio sceglie l'inglese, che l'invito conosce
        Host.SystemLanguage = SystemLanguage.Spanish;
        Host.BuildScene(() => new GameObject("Domanda", typeof(AudioSource), typeof(GiaGiocato)));
        Host.Step();
        Accedi();
        // Three friends are added, with ids 200, 201 and 202 built from their index.
        FB.Friends.AddRange(new[] { "Anna", "Bruno", "Carla" }.Select((n, i) => new KeyValuePair<string, string>("20" + i, n)));
        Scena(() => Bottone("Invita", 0, 0).AddComponent<InvitaAmici>());

        Host.Tap(GameObject.Find("Invita"));

        Assert.Equal("Che gioco fantastico!", FB.Requests.Single());
        // Three invited friends are expected to give 2 credits and one FattoInviti mark.
        Assert.Equal(2, PlayerPrefs.GetInt("Crediti"));
        Assert.Equal(1, PlayerPrefs.GetInt("FattoInviti"));
        Assert.Null(GameObject.Find("Invita"));
        Assert.Equal(3, Analytics.Events.Single(e => e.Key == "Amici invitati").Value["Numero"]);

        // When built after the invite, a button with DisattivaDopoInvitato is expected to be gone
        // after its first frame.
        Scena(() => Bottone("Invita2", 0, 0).AddComponent<DisattivaDopoInvitato>());
        Assert.Null(GameObject.Find("Invita2"));
    }

    [Fact]
    public void IlBottoneDegliInvitiApreIlNegozioDegliInviti()
    {
        Scena(() =>
        {
            ApriInviti inviti = new GameObject("Inviti", typeof(ApriInviti)).GetComponent<ApriInviti>();
            inviti.bottone = Bottone("Invita", 0, 0);
            inviti.timer = 0.3f;
        });
        Host.Tap(GameObject.Find("Invita"));
        // 0.4 s is just past the 0.3 s timer, so the shop level has been loaded by then.
        Host.Run(0.4f);
        Assert.Equal("NegozioComeInviti", Application.loadedLevelName);
    }

    [Fact]
    public void LaClassificaFacebookElencaIPunteggiDegliAmici()
    {
        Accedi();
        FB.Friends.Add(new KeyValuePair<string, string>("201", "Anna"));
        FB.Scores["201"] = 900;
        FB.Scores[FB.UserId] = 300;
        // Registered so that the tap on the Facebook button can load and build the leaderboard
        // scene.
        Host.RegisterScene("ClassificaFacebook", () =>
        {
            Telecamera();
            MostraClassificaFB classifica = new GameObject("Script", typeof(GestisciLerp), typeof(MostraClassificaFB)).GetComponent<MostraClassificaFB>();
            classifica.ScoreEntryPanel = Modello(out classifica.ScoreScrollList);
        });
        Scena(() =>
        {
            VisualizzaClassifiche visualizza = new GameObject("Visualizza", typeof(AudioSource), typeof(VisualizzaClassifiche)).GetComponent<VisualizzaClassifiche>();
            visualizza.facebook = Bottone("Facebook", 0, 0);
            visualizza.google = Bottone("Google", 0, -2);
        });

        Host.Tap(GameObject.Find("Facebook"));
        Host.Run(0.5f);

        Assert.Equal("ClassificaFacebook", Application.loadedLevelName);
        // Anna's 900 is expected ahead of the player's 300.
        Assert.Equal(new[] { "Anna 900", "Giocatore 300" }, Righe());
    }

    [Fact]
    public void IBottoniFacebookDelMenu()
    {
        Accedi();
        FB.Scores[FB.UserId] = 50;
        Scena(() =>
        {
            GameObject menu = new GameObject("Menu", typeof(AvviaModalitaDiGioco), typeof(FacebookLogIn));
            menu.GetComponent<AvviaModalitaDiGioco>().timerCambioLivello = 1;
            menu.GetComponent<FacebookLogIn>().ScoreEntryPanel = Modello(out menu.GetComponent<FacebookLogIn>().ScoreScrollList);
            Bottone("CondividiFB", 0, 2);
            Bottone("InvitaFB", 0, 0);
            Bottone("ClassificaFacebook", 0, -2);
        });

        // Each of the three menu buttons needs only one tap, giving one post, one request and a
        // one-row leaderboard.
        Host.Tap(GameObject.Find("CondividiFB"));
        Host.Tap(GameObject.Find("InvitaFB"));
        Host.Tap(GameObject.Find("ClassificaFacebook"));

        Assert.Single(FB.Posts);
        Assert.Single(FB.Requests);
        Assert.Equal(new[] { "Giocatore 50" }, Righe());
    }

    [Fact]
    public void AFinePartitaUnPunteggioMiglioreVaSuFacebook()
    {
        Accedi();
        FB.Scores[FB.UserId] = 1;
        GrigliaDiGioco g = GrigliaSenzaBonus();
        PerdiPartita(g);
        // The lost game scores 2, above the stored 1, so the score is posted exactly once.
        Assert.Equal(2, FB.Scores[FB.UserId]);
        Assert.Single(FB.Calls, c => c == "POST /me/scores");
    }

    [Fact]
    public void UnPunteggioPiuBassoNonSostituisceQuelloSuFacebook()
    {
        Accedi();
        FB.Scores[FB.UserId] = 100;
        GrigliaDiGioco g = GrigliaSenzaBonus();
        PerdiPartita(g);

        // With 100 stored, scores are read more than once, but nothing is posted and no errors are
        // logged.
        Assert.True(FB.Calls.Count(c => c == "GET /app/scores") > 1);
        Assert.DoesNotContain("POST /me/scores", FB.Calls);
        Assert.Equal(100, FB.Scores[FB.UserId]);
        Assert.Empty(Host.Errors);
    }
}
