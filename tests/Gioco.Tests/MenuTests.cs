/*
 * Tests for the start menu and the mode choices. Menu builds the MenuIniziale scene: a camera, the
 * AvviaModalitaDiGioco script with a 0.5 s level-change timer, and three buttons. It steps once so
 * the scripts start, then returns the PartitaInfinito button. The other tests build their own
 * small scenes, tap a button and move time past each script's timer with Host.Run. They then check
 * the loaded level and the values stored in PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

// Il menu principale e la scelta della modalità.
public class MenuTests : ProvaDiScena
{
    GameObject Menu()
    {
        GameObject bottone = null;
        Host.BuildScene(() =>
        {
            Telecamera();
            new GameObject("AudioBottoniMenu", typeof(AudioSource));
            AvviaModalitaDiGioco menu = new GameObject("Script", typeof(AvviaModalitaDiGioco)).GetComponent<AvviaModalitaDiGioco>();
            menu.timerCambioLivello = 0.5f;
            menu.velocitaVersoCentro = 2;
            bottone = Bottone("PartitaInfinito", 0, 1);
            bottone.tag = "BottoneMenu";
            bottone.AddComponent<LerpIniziale>();
            Bottone("Negozio", 0, -1).AddComponent<LerpIniziale>();
            Bottone("CambiaTema", 0, -3);
        }, "MenuIniziale");
        Host.Step();
        return bottone;
    }

    [Fact]
    public void UnBottoneDelMenuCaricaLaSuaScenaDopoLAnimazione()
    {
        GameObject bottone = Menu();

        Host.Tap(bottone);
        // Single fails unless exactly one mode-activation event was logged; its Nome must be the
        // tapped button's name.
        Assert.Equal("PartitaInfinito", Analytics.Events.Single(e => e.Key == "Modalità di gioco attivata").Value["Nome"]);
        // The scene must not change on the tap itself; only after Run(0.5), matching
        // timerCambioLivello, is the loaded level named after the button.
        Assert.Equal("MenuIniziale", Application.loadedLevelName);
        Host.Run(0.5f);
        Assert.Equal("PartitaInfinito", Application.loadedLevelName);
    }

    [Fact]
    public void IlBottoneDelTemaLoCambiaEIndietroEsce()
    {
        // Starting from Chiaro, each tap on CambiaTema flips the stored theme: Chiaro, then Scuro,
        // then Chiaro again.
        PlayerPrefs.SetString("TemaAttivato", "Chiaro");
        Menu();

        Host.Tap(GameObject.Find("CambiaTema"));
        Assert.Equal("Scuro", PlayerPrefs.GetString("TemaAttivato"));
        Host.Tap(GameObject.Find("CambiaTema"));
        Assert.Equal("Chiaro", PlayerPrefs.GetString("TemaAttivato"));

        // Escape is read on the next frame, hence the Step before checking that a quit was
        // requested.
        Host.PressKey(KeyCode.Escape);
        Host.Step();
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void LaModalitaInfinitoPortaAllaSuaScena()
    {
        GameObject infinito = null;
        Host.BuildScene(() =>
        {
            Telecamera();
            FaiPartitePartita modalita = new GameObject("Script", typeof(AudioSource), typeof(FaiPartitePartita)).GetComponent<FaiPartitePartita>();
            infinito = modalita.infinito = Bottone("Infinito", 0, 1);
            modalita.atempo = Bottone("ATempo", 0, -1);
            modalita.tempo = 0.3f;
        });
        Host.Step();

        Host.Tap(infinito);
        // 0.4 s outlasts tempo 0.3, so by the check the level named like the tapped button,
        // Infinito, is loaded.
        Host.Run(0.4f);
        Assert.Equal("Infinito", Application.loadedLevelName);
    }

    [Fact]
    public void NuovoGiocoCancellaLaPartitaSalvata()
    {
        // A saved multiplier of 4 marks a game in progress; tapping NuovoGioco is expected to zero
        // it and, after the 0.3 s timer, load livello.
        PlayerPrefs.SetInt("SalvataggioMoltiplicatore", 4);
        Host.BuildScene(() =>
        {
            Telecamera();
            RaycastInfinito infinito = new GameObject("Script", typeof(RaycastInfinito)).GetComponent<RaycastInfinito>();
            infinito.livello = "PartitaInfinito";
            infinito.timer = 0.3f;
            Bottone("NuovoGioco", 0, 1);
            Bottone("CaricaGioco", 0, -1);
        });
        Host.Step();

        Host.Tap(GameObject.Find("NuovoGioco"));
        Host.Run(0.4f);
        Assert.Equal(0, PlayerPrefs.GetInt("SalvataggioMoltiplicatore"));
        Assert.Equal("PartitaInfinito", Application.loadedLevelName);
    }
}
