/*
 * Tests for the infinite game on the 9x9 grid. Each test builds the grid through
 * GrigliaSenzaBonus, so no bonus appears by chance. Cells are named by row digit then column
 * digit, and Tocca taps them. The tests compare grid fields, PlayerPrefs and the text drawing from
 * PartitaInfinito.Disegna, where X is the current cell and O a target.
 */
using UnityEngine;
using Xunit;

// La partita infinita sulla griglia 9x9.
public class PartitaInfinitoTests : ProvaDiScena
{
    [Fact]
    public void IlPrimoToccoDaPuntiEApreIBersagliATreEADueCaselle()
    {
        GrigliaDiGioco g = GrigliaSenzaBonus();
        // With multiplier 3, the first tap scores 3 points.
        g.moltiplicatore = 3;

        Tocca(g, "44");

        Assert.Equal(3, g.punti);
        Assert.Equal(1, g.mosse);
        // From 44, the targets lie three cells away in a straight line and two cells away
        // diagonally.
        string bersagli =
            ".........\n" +
            "....O....\n" +
            "..O...O..\n" +
            ".........\n" +
            ".O..X..O.\n" +
            ".........\n" +
            "..O...O..\n" +
            "....O....\n" +
            ".........\n";
        Assert.Equal(bersagli, PartitaInfinito.Disegna(g));

        // 00 is not a target: score and drawing stay as they were, and no error is logged.
        Tocca(g, "00");
        Assert.Equal(3, g.punti);
        Assert.Equal(bersagli, PartitaInfinito.Disegna(g));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void IlBonusPerDueRaddoppiaIlMoltiplicatoreFinoAllaFineDelTimer()
    {
        GrigliaDiGioco g = GrigliaSenzaBonus();
        Tocca(g, "44");
        // Giving 14 the spriteMolti sprite makes it the doubling bonus.
        Casella(g, "14").GetComponent<SpriteRenderer>().sprite = g.spriteMolti;

        Tocca(g, "14");
        Assert.Equal(2, g.moltiplicatore);
        Tocca(g, "17");
        // 44 and 14 give 1 point each, then 17 gives 2 at multiplier 2: 1 + 1 + 2 = 4.
        Assert.Equal(4, g.punti);

        // Nine more seconds let the bonus timer run out, and the multiplier returns to 1.
        Host.Run(9);
        Assert.Equal(1, g.moltiplicatore);
    }

    [Fact]
    public void UnaRigaPienaSiCancella()
    {
        GrigliaDiGioco g = GrigliaSenzaBonus();
        Tocca(g, "44");
        // Marking the rest of row 4 as Preso leaves 41, a target of 44, as the only missing cell
        // in the row.
        Prese(g, "40", "42", "43", "45", "46", "47", "48");

        Tocca(g, "41");

        Assert.Equal(1, g.colRigCancellate);
        Assert.Equal(10, g.punti);
        // After the clear, row 4 shows only the new current cell 41 and its target 44, and the
        // score has gone from 1 to 10.
        Assert.Equal(".X..O....", PartitaInfinito.Disegna(g).Split('\n')[4]);
    }

    [Fact]
    public void SenzaBersagliLaPartitaFinisceESalvaIRecord()
    {
        PlayerPrefs.SetInt("SalvataggioMoltiplicatore", 0);
        GrigliaDiGioco g = GrigliaSenzaBonus();
        // PerdiPartita leaves no target after its second tap; its 2 points become the best, last
        // and total records.
        PerdiPartita(g);
        Host.Run(2);

        Assert.True(g.haiPerso);
        Assert.Equal("Sconfitta", Application.loadedLevelName);
        Assert.Equal(2, PlayerPrefs.GetInt("BestScore"));
        Assert.Equal(2, PlayerPrefs.GetInt("UltimaPartita"));
        Assert.Equal(2, PlayerPrefs.GetInt("BestTotale"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void OgniQuarantaMosseUnCreditoEITantiPuntiPaganoUnaVolta()
    {
        // 39 stored moves plus this tap reach 40, and the move counter is reset; with the 250000
        // stored points, the balance becomes 4 credits.
        PlayerPrefs.SetInt("MosseEffettuateTemp", 39);
        PlayerPrefs.SetInt("PuntiEffettuatiTemp", 250000);
        GrigliaDiGioco g = GrigliaSenzaBonus();

        Tocca(g, "44");
        Assert.Equal(4, PlayerPrefs.GetInt("Crediti"));
        Assert.Equal(0, PlayerPrefs.GetInt("MosseEffettuateTemp"));

        Tocca(g, "14");
        Assert.Equal(4, PlayerPrefs.GetInt("Crediti"));
        // The point counter restarts after paying: the next tap leaves it at 1 and adds no credit.
        Assert.Equal(1, PlayerPrefs.GetInt("PuntiEffettuatiTemp"));
    }

    [Fact]
    public void LaPartitaLasciataTornaComEra()
    {
        GameObject indietro = null;
        GrigliaDiGioco g = GrigliaSenzaBonus(griglia =>
        {
            indietro = Bottone("Indietro", -2, 4);
            indietro.AddComponent<AudioSource>();
            indietro.AddComponent<TornaAlMenu>().griglia = griglia.gameObject;
        });
        Tocca(g, "44");
        Casella(g, "14").GetComponent<SpriteRenderer>().sprite = g.spriteMolti;
        Tocca(g, "14");
        // A nuke bonus with durata 5 at 47, together with the doubled multiplier, must survive
        // leaving the game and loading it again.
        Casella(g, "47").GetComponent<SpriteRenderer>().sprite = g.spriteNuke;
        g.durata[47] = 5;
        string disegno = PartitaInfinito.Disegna(g);
        float tempo = g.tempo;

        Host.RegisterScene("MenuIniziale", () =>
        {
            Telecamera();
            RaycastInfinito menu = new GameObject("Script", typeof(RaycastInfinito)).GetComponent<RaycastInfinito>();
            // The menu loads the game scene, and the builder registered below recreates it so the
            // saved game can be restored into it.
            menu.livello = PartitaInfinito.Scena;
            Bottone("CaricaGioco", 0, 0);
        });
        Host.RegisterScene(PartitaInfinito.Scena, () => PartitaInfinito.Costruisci());
        Host.Tap(indietro);
        Host.Step();
        Assert.Equal("MenuIniziale", Application.loadedLevelName);

        // The level changes on the tap itself; the Step then lets the rebuilt grid restore its
        // saved state.
        Host.Tap(GameObject.Find("CaricaGioco"));
        Assert.Equal(PartitaInfinito.Scena, Application.loadedLevelName);
        Host.Step();
        GrigliaDiGioco ripresa = GameObject.Find("Griglia").GetComponent<GrigliaDiGioco>();

        Assert.Equal(disegno, PartitaInfinito.Disegna(ripresa));
        Assert.Same(ripresa.spriteNuke, Casella(ripresa, "47").GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(2, ripresa.punti);
        Assert.Equal(2, ripresa.moltiplicatore);
        Assert.Equal(2, ripresa.mosse);
        // The clock resumes within 0.1 s of the value read before leaving, and primo stays false.
        Assert.InRange(ripresa.tempo, tempo, tempo + 0.1f);
        Assert.False(ripresa.primo);

        // il bonus ripreso dura ancora: una mossa non lo toglie
        Host.Run(1);
        Tocca(ripresa, "17");
        Assert.Equal(3, ripresa.mosse);
        Assert.Same(ripresa.spriteNuke, Casella(ripresa, "47").GetComponent<SpriteRenderer>().sprite);
    }
}
