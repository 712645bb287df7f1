/*
 * Tests the screen shown after a lost game. Resurrezione builds it with a points text and four
 * buttons, and each test taps one of them. It then checks the stored bonus counts, the restart
 * score saved in PlayerPrefs and the level loaded next.
 */
using UnityEngine;
using Xunit;

// Ricominciare con un bonus dopo la sconfitta.
public class BonusFinaliTests : ProvaDiScena
{
    /// <summary>
    /// Sets the last game's score and registers the endless-mode scene so that a restart can build
    /// it. It then runs one frame so the screen starts up showing that score.
    /// </summary>
    void Resurrezione(int ultimaPartita)
    {
        PlayerPrefs.SetInt("UltimaPartita", ultimaPartita);
        Host.RegisterScene(PartitaInfinito.Scena, () => PartitaInfinito.Costruisci());
        Host.BuildScene(() =>
        {
            Telecamera();
            GameObject testo = new GameObject("Punti", typeof(TextMesh), typeof(TestoUgualeA));
            testo.GetComponent<TestoUgualeA>().ultima = true;
            BonusFinali bonus = new GameObject("Script", typeof(AudioSource), typeof(BonusFinali)).GetComponent<BonusFinali>();
            bonus.testoPunti = testo.GetComponent<TextMesh>();
            Bottone("NO", 0, -3);
            Bottone("BonusRisTutta", -1, -1).AddComponent<LerpIniziale>();
            Bottone("BonusRisMeta", 1, -1).AddComponent<LerpIniziale>();
            GameObject raddoppia = Bottone("BonusRaddoppia", 0, 1);
            raddoppia.AddComponent<LerpIniziale>();
            new GameObject("Scritta", typeof(LerpIniziale)).transform.parent = raddoppia.transform;
        }, "Resurrezione");
        Host.Step();
    }

    [Fact]
    public void RicominciareConTuttoIlPunteggioRiapreLaPartitaDaQuelPunteggio()
    {
        PlayerPrefs.SetInt("BonusRisTutta", 2);
        Resurrezione(1234);
        Assert.Equal("1.234", GameObject.Find("Punti").GetComponent<TextMesh>().text);

        // Using one of two full restarts leaves 1 and stores the score as a string for the new
        // game to read.
        Host.Tap(GameObject.Find("BonusRisTutta"));
        Assert.Equal(1, PlayerPrefs.GetInt("BonusRisTutta"));
        Assert.Equal("1234", PlayerPrefs.GetString("RicominciaCon"));
        // Half a second lets the level change finish before the new grid is checked.
        Host.Run(0.5f);

        Assert.Equal(PartitaInfinito.Scena, Application.loadedLevelName);
        GrigliaDiGioco nuova = GameObject.Find("Griglia").GetComponent<GrigliaDiGioco>();
        Assert.Equal(1234, nuova.punti);
        Assert.True(nuova.usatoBonusResurrez);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void RicominciareConMetaPunteggio()
    {
        PlayerPrefs.SetInt("BonusRisMeta", 1);
        Resurrezione(1235);

        Host.Tap(GameObject.Find("BonusRisMeta"));

        Assert.Equal(0, PlayerPrefs.GetInt("BonusRisMeta"));
        // Half of 1235 is 617.5, and the test expects it cut down to 617.
        Assert.Equal("617", PlayerPrefs.GetString("RicominciaCon"));
    }

    [Fact]
    public void IlRaddoppioRaddoppiaIlPunteggioMostrato()
    {
        PlayerPrefs.SetInt("BonusRaddoppia", 1);
        Resurrezione(1234);

        Host.Tap(GameObject.Find("BonusRaddoppia"));
        // Five seconds let the shown points reach the doubled value, 1234 × 2 = 2468, which is
        // written with a dot as the thousands separator.
        Host.Run(5);

        Assert.Equal(0, PlayerPrefs.GetInt("BonusRaddoppia"));
        Assert.Equal("2.468", GameObject.Find("Punti").GetComponent<TextMesh>().text);
        Assert.Equal("2468", PlayerPrefs.GetString("SalvataggioPuntiStringaInfUltima"));
    }

    [Fact]
    public void NoPortaAllaSconfitta()
    {
        Resurrezione(10);
        Host.Tap(GameObject.Find("NO"));
        Host.Run(0.5f);
        Assert.Equal("Sconfitta", Application.loadedLevelName);
    }

    [Fact]
    public void UnaPartitaPersaConBonusInTascaPortaAllaResurrezione()
    {
        // A single half-restart in hand is enough for a loss to lead to the Resurrezione screen.
        PlayerPrefs.SetInt("BonusRisMeta", 1);
        GrigliaDiGioco g = GrigliaSenzaBonus();
        PerdiPartita(g);
        Host.Run(2);
        Assert.Equal("Resurrezione", Application.loadedLevelName);
    }
}
