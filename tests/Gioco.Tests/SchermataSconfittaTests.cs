/*
 * Drives the end-of-game screen. Schermata activates Play Games, signs in, builds a "Sconfitta"
 * scene with back, retry and replay buttons, and steps once so the screen's start-up work runs
 * before any check. The tests then check the games counter, leaderboard and achievement updates,
 * the retry and back navigation, and the advice text chosen from the last game's stats. The
 * recording tests also use Schermata after setting their own prefs.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

// La schermata di fine partita.
public class SchermataSconfittaTests : ProvaDiScena
{
    // La schermata dopo una partita infinita (o a tempo), con il giocatore connesso a Google Play.
    internal static void Schermata(bool infinito)
    {
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate(null);
        Host.BuildScene(() =>
        {
            Telecamera();
            new GameObject("AudioBottoniSconfitta", typeof(AudioSource));
            GameObject torna = Bottone("TornaAlMenu", -1, -2);
            Bottone("RiprovaPartita", 1, -2);
            Bottone("Replay", 0, -4);
            foreach (string nome in new[] { "TornaAlMenu", "RiprovaPartita", "Replay" }) GameObject.Find(nome).AddComponent<LerpIniziale>();
            SchermataSconfitta schermata = new GameObject("Script", typeof(GestisciLerp), typeof(SchermataSconfitta)).GetComponent<SchermataSconfitta>();
            // infinito and tempo are always opposite here, so each call sets up exactly one mode.
            schermata.infinito = infinito;
            schermata.tempo = !infinito;
            schermata.tornaA = torna;
        }, "Sconfitta");
        Host.Step();
    }

    [Fact]
    public void IlPunteggioVaInClassificaERiprovaRiapreLaPartita()
    {
        PlayerPrefs.SetInt("PartiteGiocate", 3);
        PlayerPrefs.SetInt("UltimaPartita", 12000);
        Schermata(true);

        // Three earlier games plus this one give 4.
        Assert.Equal(4, PlayerPrefs.GetInt("PartiteGiocate"));
        PlayGamesPlatform giochi = PlayGamesPlatform.Instance;
        Assert.Equal(12000, giochi.Leaderboards["LEADERBOARD_INFINITO_ID"]);
        // A 12000 score reports full progress, 100, on the 10000 achievement, while the 100000
        // achievement gets no entry at all.
        Assert.Equal(100, giochi.Achievements["ACHIEVEMENT_INFINITO_10000_ID"]);
        Assert.Contains("ACHIEVEMENT_PRIMA_INFINITO_ID", giochi.Achievements.Keys);
        Assert.DoesNotContain("ACHIEVEMENT_INFINITO_100000_ID", giochi.Achievements.Keys);

        Host.Tap(GameObject.Find("RiprovaPartita"));
        Host.Run(0.8f);
        Assert.Equal("PartitaInfinito", Application.loadedLevelName);
    }

    [Fact]
    public void DopoLaPartitaATempoIndietroTornaAlMenu()
    {
        PlayerPrefs.SetInt("UltimaPartitaATempo", 300);
        Schermata(false);
        Assert.Equal(300, PlayGamesPlatform.Instance.Leaderboards["LEADERBOARD_TEMPO_ID"]);

        Host.PressKey(KeyCode.Escape);
        Host.Run(0.9f);
        Assert.Equal("MenuIniziale", Application.loadedLevelName);
        // Escape on this screen leads to MenuIniziale like a back button and also sets
        // AppenaAvviato to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("AppenaAvviato"));
    }

    [Fact]
    public void IlSuggerimentoSegueLaPartitaGiocata()
    {
        PlayerPrefs.SetInt("Lingua", (int)LANGUAGE.ITALIAN);
        PlayerPrefs.SetFloat("SUGGTempo", 10);
        // Two Suggerimento scenes are built from different saved stats. One is a 10-second game.
        // The other is a 300-second game with 2000000 points and SUGGOggetti at 1. Each gets a
        // different opening line.
        TextMesh breve = null, lunga = null;
        Host.BuildScene(() => breve = new GameObject("Suggerimento", typeof(TextMesh), typeof(Suggerimento)).GetComponent<TextMesh>());
        PlayerPrefs.SetFloat("SUGGTempo", 300);
        PlayerPrefs.SetInt("SUGGPunti", 2000000);
        PlayerPrefs.SetInt("SUGGOggetti", 1);
        Host.BuildScene(() => lunga = new GameObject("Suggerimento", typeof(TextMesh), typeof(Suggerimento)).GetComponent<TextMesh>());

        Assert.StartsWith("Gioca con calma", breve.text);
        Assert.StartsWith("Sembra che tu non abbia bisogno di consigli", lunga.text);
    }
}
