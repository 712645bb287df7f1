/*
 * Each test builds a scene through Host, plays frames or taps, and then reads Analytics.Events, an
 * ordered list of name and parameter pairs, to check which events were logged.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

// Gli eventi di Analytics.
public class AnalisiTests : ProvaDiScena
{
    [Fact]
    public void OgniAvvioMandaLeInformazioniDellUtente()
    {
        Host.SystemLanguage = SystemLanguage.Italian;
        // Two launches in a row: the first logs three events, including the first-launch one, and
        // the second only two; the final count of 2 shows the number kept between builds.
        for (int avvio = 1; avvio <= 2; avvio++)
        {
            Host.BuildScene(() => new GameObject("Analisi", typeof(UnityAnalyticsIntegration)));
            Host.Step();
        }

        Assert.Equal(new[] { "Info Utente", "Info Utente PRIMO AVVIO", "Quante Volte Avviato", "Info Utente", "Quante Volte Avviato" },
            Analytics.Events.Select(e => e.Key));
        Assert.Equal("Italian", Analytics.Events[0].Value["Lingua"]);
        Assert.Equal(2, Analytics.Events.Last().Value["Numero"]);
    }

    [Fact]
    public void UnToccoFuoriDaIndietroVaNegliEventi()
    {
        Host.BuildScene(() =>
        {
            Telecamera();
            new GameObject("Script", typeof(Analisi));
            Bottone("Indietro", 0, 2);
            Bottone("Compra", 0, -2);
        });
        Host.Step();

        Host.Tap(GameObject.Find("Indietro"));
        Assert.Empty(Analytics.Events);
        Host.Tap(GameObject.Find("Compra"));
        Assert.Equal("+1", Analytics.Events.Single(e => e.Key == "Toccato Cash").Value["Boh"]);
    }

    [Fact]
    public void AFinePartitaIlPunteggioVaNegliEventi()
    {
        GrigliaDiGioco g = GrigliaSenzaBonus();
        PerdiPartita(g);
        Host.Run(2);

        var punteggio = Analytics.Events.Single(e => e.Key == "Punteggio").Value;
        // The expected value is 2L rather than 2 because it is compared as an object, so the
        // points must be stored as a long.
        Assert.Equal(2L, punteggio["Punti"]);
        Assert.Equal("Infinito", punteggio["Modalità"]);
    }
}
