/*
 * Tests for the timed mode. Each test builds the infinite grid without random bonuses and switches
 * it, and its Sconfitta, to timed mode in the setup callback. It then taps cells with Tocca, which
 * waits 1.5 s after each tap, and checks the countdown and the timed records in PlayerPrefs.
 */
using UnityEngine;
using Xunit;

// La partita a tempo.
public class PartitaATempoTests : ProvaDiScena
{
    [Fact]
    public void IlMinutoParteDalPrimoToccoEAllaFineSalvaIRecordATempo()
    {
        Tempo tempo = null;
        GrigliaDiGioco g = GrigliaSenzaBonus(griglia =>
        {
            griglia.aTempo = true;
            griglia.arcade = griglia.inf = false;
            Sconfitta sconfitta = griglia.GetComponent<Sconfitta>();
            sconfitta.arcade = false;
            sconfitta.tempo = true;
            tempo = new GameObject("Tempo", typeof(Tempo)).GetComponent<Tempo>();
            tempo.griglia = griglia.gameObject;
            tempo.testo = new GameObject("TestoTempo", typeof(TextMesh));
        });
        Host.Run(5);
        // Five seconds pass with no touch, and the countdown stays at 60.
        Assert.Equal(60, tempo.tempo);

        Tocca(g, "44", "14");
        Host.Run(30);
        // The clock runs from the first tap: 1.5 + 1.5 + 30 = 33 s, so about 27 s remain.
        Assert.InRange(tempo.tempo, 26, 28);
        Assert.False(g.haiPerso);

        // 33 + 30 = 63 s passes the minute, so the game is lost. The 2 points over roughly 60 s
        // give the bounds 2/62 to 2/58 for points per second, and the normal BestScore stays 0.
        Host.Run(30);
        Assert.True(g.haiPerso);
        Assert.Equal("Sconfitta", Application.loadedLevelName);
        Assert.Equal(2, PlayerPrefs.GetInt("BestScoreATempo"));
        Assert.Equal(2, PlayerPrefs.GetInt("UltimaPartitaATempo"));
        Assert.InRange(PlayerPrefs.GetFloat("BestPuntiSecondoATempo"), 2 / 62f, 2 / 58f);
        Assert.Equal(0, PlayerPrefs.GetInt("BestScore"));
    }

    [Fact]
    public void IndietroNonAbbassaIlRecordATempo()
    {
        PlayerPrefs.SetInt("BestScoreATempo", 5000);
        PlayerPrefs.SetInt("BestScore", 1);
        GrigliaDiGioco g = GrigliaSenzaBonus(griglia =>
        {
            griglia.aTempo = true;
            griglia.arcade = griglia.inf = false;
            GameObject indietro = Bottone("Indietro", -2, 4);
            indietro.AddComponent<AudioSource>();
            indietro.AddComponent<TornaAlMenu>().griglia = griglia.gameObject;
        });
        Tocca(g, "44", "14", "17");

        // Leaving with Escape after three taps stores 3 as the last timed game but keeps the
        // higher record of 5000.
        Host.PressKey(KeyCode.Escape);
        Host.Step();

        Assert.Equal(3, PlayerPrefs.GetInt("UltimaPartitaATempo"));
        Assert.Equal(5000, PlayerPrefs.GetInt("BestScoreATempo"));
    }

    // Il voto del giocatore conta anche il record di punti al secondo, che è un decimale.
    [Fact]
    public void IlVotoContaIlRecordDiPuntiAlSecondo()
    {
        // The stored points-per-second record is a float; with 5.5 saved, the expected vote text
        // is 1.
        PlayerPrefs.SetFloat("BestPuntiSecondoATempo", 5.5f);
        TextMesh voto = null;
        Host.BuildScene(() => voto = new GameObject("Voto", typeof(TextMesh), typeof(TestoUgualeAVoto)).GetComponent<TextMesh>());
        Host.Step();
        Assert.Equal("1", voto.text);
    }
}
