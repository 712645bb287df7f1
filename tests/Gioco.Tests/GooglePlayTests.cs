/*
 * Tests Google Play sign-in, leaderboards and achievements through PlayGamesPlatform. It covers
 * the sign-in button and the connected indicators, scores sent during a game and then shown by
 * three leaderboard buttons, and an achievements button that first signs in and then opens.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

// L'accesso a Google Play, le classifiche e gli obiettivi. Il gioco attiva la piattaforma
// nelle sue schermate iniziali (ToccaPerContinuare); qui la attiva la prova.
public class GooglePlayTests : ProvaDiScena
{
    /// <summary>
    /// xUnit makes a new instance for each test, so the platform is activated again before every
    /// one.
    /// </summary>
    public GooglePlayTests() { PlayGamesPlatform.Activate(); }

    static PlayGamesPlatform Giochi { get { return PlayGamesPlatform.Instance; } }

    [Fact]
    public void IlBottoneConnetteEIlMenuMostraLoStatoConnesso()
    {
        GameObject bottone = null, icona = null, connesso = null, nonConnesso = null;
        Host.BuildScene(() =>
        {
            Telecamera();
            bottone = Bottone("CollegamentoGooglePlay", 0, 0);
            new GameObject("Script", typeof(ConnettiSePremuto)).GetComponent<ConnettiSePremuto>().bottone = bottone;
            icona = new GameObject("Icona", typeof(SpriteRenderer), typeof(AttivaSoloSeConnesso));
            GestioneSchermataOnline schermata = new GameObject("Schermata", typeof(GestioneSchermataOnline)).GetComponent<GestioneSchermataOnline>();
            connesso = schermata.connesso = new GameObject("Connesso");
            nonConnesso = schermata.nonConnesso = new GameObject("NonConnesso");
        });
        // After one frame and before any tap, the icon renderer is off and the not-connected
        // object is on.
        Host.Step();
        Assert.False(icona.GetComponent<Renderer>().enabled);
        Assert.True(nonConnesso.activeSelf);

        Host.Tap(bottone);

        Assert.True(Giochi.IsAuthenticated());
        Assert.True(icona.GetComponent<Renderer>().enabled);
        Assert.True(connesso.activeSelf);
        Assert.False(nonConnesso.activeSelf);
    }

    [Fact]
    public void LeClassificheMostranoIPunteggiMandatiGiocando()
    {
        // Signs in directly, with no callback, since this scene has no sign-in button.
        Social.localUser.Authenticate(null);
        GrigliaDiGioco g = GrigliaSenzaBonus();
        Tocca(g, "44", "14", "17");
        // Tapping the three cells gives a score of 2, expected under the endless leaderboard.
        Assert.Equal(2, Giochi.Leaderboards["LEADERBOARD_ID_INFINITO"]);

        Host.RegisterScene("Classifiche", () =>
        {
            Telecamera();
            // The component is fetched before the right side runs, so the new Script object
            // already exists when Find looks it up, and audioMini points at it.
            new GameObject("Script", typeof(AudioSource), typeof(Classifiche)).GetComponent<Classifiche>().audioMini = GameObject.Find("Script");
            Bottone("ClassificaGoogle", 0, 2);
            VisualizzaClassifiche visualizza = new GameObject("Visualizza", typeof(AudioSource), typeof(VisualizzaClassifiche)).GetComponent<VisualizzaClassifiche>();
            visualizza.google = Bottone("Google", 0, 0);
            visualizza.facebook = Bottone("Facebook", 0, -4);
            Bottone("Infinito", 0, -2).AddComponent<MostraClassificaInf>();
        });
        // LoadLevel only records the name, and the switch happens at the end of the frame, so the
        // following Step builds the registered scene.
        Application.LoadLevel("Classifiche");
        Host.Step();

        Host.Tap(GameObject.Find("ClassificaGoogle"));
        // Each of the three buttons raises the shown-leaderboard count by one.
        Assert.Equal(1, Giochi.LeaderboardUIShown);
        Host.Tap(GameObject.Find("Google"));
        Assert.Equal(2, Giochi.LeaderboardUIShown);
        Host.Tap(GameObject.Find("Infinito"));
        Assert.Equal(3, Giochi.LeaderboardUIShown);
    }

    [Fact]
    public void GliObiettiviChiedonoLAccessoEPoiSiAprono()
    {
        Host.BuildScene(() =>
        {
            Telecamera();
            new GameObject("Script", typeof(AudioSource), typeof(Classifiche)).GetComponent<Classifiche>().audioMini = GameObject.Find("Script");
            Bottone("Obiettivi", 0, 0);
        });
        Host.Step();

        // The first tap only signs in; the second opens the achievements view.
        Host.Tap(GameObject.Find("Obiettivi"));
        Assert.True(Giochi.IsAuthenticated());
        Assert.Equal(0, Giochi.AchievementsUIShown);
        Host.Tap(GameObject.Find("Obiettivi"));
        Assert.Equal(1, Giochi.AchievementsUIShown);
    }
}
