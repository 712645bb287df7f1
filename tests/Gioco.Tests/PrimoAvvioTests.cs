/*
 * Tests for the first launch. ScenaInizializzazione registers the Inizializzazione scene with the
 * question and its Sì and No buttons. It then builds the Avvio object with its start-up,
 * persistence, play-time, screen and analytics scripts, and steps twice so Avvio has loaded
 * Inizializzazione. Tests then tap a button, send pause, focus and quit events, or check how the
 * AppenaAvviato flag cuts start-up waits.
 */
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

// Il primo avvio.
public class PrimoAvvioTests : ProvaDiScena
{
    void ScenaInizializzazione()
    {
        Host.RegisterScene("Inizializzazione", () =>
        {
            Telecamera();
            new GameObject("Domanda", typeof(AudioSource), typeof(GiaGiocato));
            Bottone("Sì", -1, 0);
            Bottone("No", 1, 0);
        });
        Host.BuildScene(() => new GameObject("Avvio", typeof(AvviaInizializzazione), typeof(DontDestroy), typeof(TempoDiGioco),
            typeof(SchermoNonSiSpegne), typeof(UnityAnalyticsIntegration)));
        Host.Step();
        Host.Step();
    }

    [Fact]
    public void IlPrimoAvvioScriveLePreferenzeEIlSiPortaAlMenu()
    {
        ScenaInizializzazione();

        Assert.Equal("Inizializzazione", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("PrimoAvvioVolume"));
        Assert.Equal(1, PlayerPrefs.GetInt("Volume"));
        Assert.Equal("Chiaro", PlayerPrefs.GetString("TemaAttivato"));
        Assert.Equal(1, PlayerPrefs.GetInt("AppenaAvviato"));
        // A fresh start writes these defaults and logs the first-launch analytics event.
        Assert.Contains(Analytics.Events, e => e.Key == "Info Utente PRIMO AVVIO");

        Host.Tap(GameObject.Find("Sì"));
        Assert.Equal("Inizializzazione", Application.loadedLevelName);
        // The answer loads its scene only after a delay: still Inizializzazione right after the
        // tap, the menu after 0.4 s. Avvio survives the scene change.
        Host.Run(0.4f);
        Assert.Equal("MenuIniziale", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("Avvio"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void IlNoPortaAlTutorial()
    {
        ScenaInizializzazione();
        Host.Tap(GameObject.Find("No"));
        Host.Run(0.4f);
        Assert.Equal("TutorialDefinitivo", Application.loadedLevelName);
    }

    [Fact]
    public void UscireOMettereInPausaSegnaCheNonEAppenaAvviatoEIlFuocoContaIlTempoDiGioco()
    {
        ScenaInizializzazione();
        // Pausing clears AppenaAvviato, and one focused second adds about 1 s to
        // TempoDiGiocoComplessivo. Quitting clears the flag again after it is set back to 1.
        Host.SendPause(true);
        Assert.Equal(0, PlayerPrefs.GetInt("AppenaAvviato"));
        Host.SendFocus(true);
        Host.Run(1);
        Host.SendFocus(false);
        Assert.InRange(PlayerPrefs.GetFloat("TempoDiGiocoComplessivo"), 0.9f, 1.1f);
        PlayerPrefs.SetInt("AppenaAvviato", 1);
        Host.SendQuit();
        Assert.Equal(0, PlayerPrefs.GetInt("AppenaAvviato"));
    }

    [Fact]
    public void AppenaAvviatoSaltaLeAttese()
    {
        PlayerPrefs.SetInt("AppenaAvviato", 1);
        PlayerPrefs.SetString("TemaAttivato", "Scuro");
        LerpIniziale titolo = null;
        GameObject camera = null;
        Host.BuildScene(() =>
        {
            camera = Telecamera(typeof(TemaScuro), typeof(LerpInizialeColoreCamera));
            camera.GetComponent<TemaScuro>().coloreScuro = new Color(0.1f, 0.1f, 0.1f);
            new GameObject("Script", typeof(AppenaAvviato));
            titolo = new GameObject("Titolo", typeof(TextMesh), typeof(LerpIniziale)).GetComponent<LerpIniziale>();
            titolo.attesa = 2;
        });

        // With AppenaAvviato at 1 and the dark theme, the effects are checked right after
        // BuildScene with no Step. The title wait drops from 2 to 0, the camera takes coloreScuro
        // at once, and its colour animation is disabled.
        Assert.Equal(0, titolo.attesa);
        Assert.Equal(new Color(0.1f, 0.1f, 0.1f), camera.GetComponent<Camera>().backgroundColor);
        Assert.False(camera.GetComponent<LerpInizialeColoreCamera>().enabled);
    }
}
