/*
 * Tests the inventory bonuses during a game. Partita builds a grid with a bonus panel below the
 * screen and seven bonus buttons. Each test opens the panel with Apri and uses a bonus with Usa,
 * then checks the grid and the counts left in PlayerPrefs. Icona finds the part of a button that
 * moves away when tapped.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// I bonus dell'inventario durante la partita.
public class InventariTests : ProvaDiScena
{
    /// <summary>
    /// The seven names serve both as PlayerPrefs keys for how many of each bonus is owned and as
    /// the button names.
    /// </summary>
    static readonly string[] bonus = { "Bonus4x", "BonusMagnete", "BonusTarget", "BonusBox", "BonusDito", "BonusGun", "BonusPerCaso" };

    Inventari inventari;
    GameObject target;

    // La griglia con il pannello dell'inventario sotto lo schermo (la vista delle percentuali, che
    // muove anch'essa la telecamera, resta spenta).
    GrigliaDiGioco Partita(params string[] posseduti)
    {
        // Each bonus named is owned once; a test that wants more sets the key itself beforehand.
        foreach (string nome in posseduti) PlayerPrefs.SetInt(nome, 1);
        return GrigliaSenzaBonus(g =>
        {
            GameObject.Find("Script").GetComponent<Percentuali>().enabled = false;
            inventari = new GameObject("Inventari", typeof(AudioSource), typeof(Inventari)).GetComponent<Inventari>();
            // The camera sits at y 0 with the panel closed and at y -10 with it open, among the
            // buttons.
            inventari.posSu = new Vector3(0, 0, -10);
            inventari.posGiu = new Vector3(0, -10, -10);
            inventari.velocita = inventari.aumento = 5;
            inventari.testoCaselleMancantiGun = new GameObject("Mancanti", typeof(TextMesh), typeof(DissolvenzaTesto2));
            target = new GameObject("Target", typeof(SpriteRenderer), typeof(BoxCollider), typeof(AudioSource), typeof(Target));
            target.GetComponent<Target>().griglia = g;
            target.GetComponent<Target>().velocitaLerp = 5;
            target.SetActive(false);
            inventari.target = target;
            new GameObject("ImmagineBianca", typeof(SpriteRenderer), typeof(ScendiSempreAlpha));
            Bottone("Inventario", 2, -4.5f);
            for (int i = 0; i < bonus.Length; i++)
            {
                // The buttons form three columns at x -2, 0 and 2, with rows from y -8 down by 2;
                // BonusDito, at index 4, sits at x 0, y -10.
                GameObject b = Bottone(bonus[i], (i % 3 - 1) * 2, -8 - i / 3 * 2);
                b.tag = "AttivaBonus";
                GameObject icona = b;
                // Bonus4x is its own icon, while every other button gets an Immagine child that
                // carries it.
                if (i > 0)
                {
                    icona = new GameObject("Immagine", typeof(SpriteRenderer));
                    icona.transform.parent = b.transform;
                }
                icona.AddComponent<EsciAlTocco>().enabled = false;
            }
        });
    }

    void Apri()
    {
        Host.Tap(GameObject.Find("Inventario"));
        // Two seconds let the panel and the camera finish moving down.
        Host.Run(2);
    }

    static void Usa(string nome)
    {
        Host.Tap(GameObject.Find(nome));
        // A tenth of a second lets the bonus take effect before the checks.
        Host.Run(0.1f);
    }

    static EsciAlTocco Icona(string nome)
    {
        GameObject b = GameObject.Find(nome);
        // Falls back to the button itself when it has no Immagine child, as with Bonus4x.
        return (b.transform.FindChild("Immagine") ?? b.transform).GetComponent<EsciAlTocco>();
    }

    [Fact]
    public void LInventarioSiApreEIlPerQuattroMoltiplicaSoloSeCE()
    {
        PlayerPrefs.SetInt("Bonus4x", 2);
        GrigliaDiGioco g = Partita();
        Tocca(g, "44");

        Apri();
        Assert.True(inventari.scendi);
        Assert.False(g.accettaInput);
        Assert.InRange(Camera.main.transform.position.y, -10.1f, -9.9f);

        // Taken before the icon moves away, so that later taps can hit the spot where it comes
        // back.
        Vector3 punto = Host.ScreenPoint(GameObject.Find("Bonus4x"));
        Usa("Bonus4x");
        Assert.Equal(4, g.moltiplicatore);
        // After the 0.1 s run, the timer is expected to be within 0.2 s of its full value.
        Assert.InRange(g.timerMoltiplicatore, g.copiaTimer - 0.2f, g.copiaTimer);
        Assert.Equal(1, PlayerPrefs.GetInt("Bonus4x"));
        Assert.True(Icona("Bonus4x").esci);

        // l'icona torna al suo posto: lì si usa il secondo, poi a zero non fa nulla
        Host.Run(2);
        Host.Tap(punto);
        // The second 4x multiplies again, 4 × 4 = 16, and uses up the last one.
        Assert.Equal(16, g.moltiplicatore);
        Assert.Equal(0, PlayerPrefs.GetInt("Bonus4x"));
        Host.Run(2);
        Host.Tap(punto);
        Assert.Equal(16, g.moltiplicatore);
        Assert.False(Icona("Bonus4x").esci);
    }

    [Fact]
    public void IlTargetVaSuUnaCasellaLiberaEIlBoxFaSovrapporre()
    {
        GrigliaDiGioco g = Partita("BonusTarget", "BonusBox");
        Tocca(g, "44");
        Apri();

        Usa("BonusTarget");
        Usa("BonusBox");

        Assert.True(target.activeSelf);
        Assert.True(Icona("BonusBox").esci);
        // The single child of the grid with this tag is the free cell, which the target is
        // expected to reach within 0.05 units.
        Transform libera = g.transform.Cast<Transform>().Single(t => t.tag == "NonFarciComparireBonus");
        Host.Run(2);
        Assert.InRange((target.transform.position - libera.position).magnitude, 0, 0.05f);
        Assert.True(g.sovrapponi);
        Assert.Equal(0, PlayerPrefs.GetInt("BonusTarget"));
        Assert.Equal(0, PlayerPrefs.GetInt("BonusBox"));
    }

    [Fact]
    public void IlDitoFaScegliereUnBonusDaAttivare()
    {
        GrigliaDiGioco g = Partita("BonusDito");
        Tocca(g, "44");
        // Cell 00 gets the spriteMolti sprite so there is a bonus to choose; choosing it doubles
        // the multiplier.
        Casella(g, "00").GetComponent<SpriteRenderer>().sprite = g.spriteMolti;
        Apri();

        Usa("BonusDito");
        Assert.True(g.scegliBonus);
        Assert.Equal(0, PlayerPrefs.GetInt("BonusDito"));
        Host.Run(2);

        Tocca(g, "00");
        Assert.False(g.scegliBonus);
        Assert.Equal(2, g.moltiplicatore);
    }

    [Fact]
    public void LaPistolaLiberaDieciCasellePrese()
    {
        GrigliaDiGioco g = Partita("BonusGun");
        Tocca(g, "44");
        // Ten cells are marked as taken, which the gun is expected to count.
        Prese(g, "00", "01", "02", "03", "05", "06", "07", "08", "10", "11");
        Tocca(g, "14");
        Apri();

        Usa("BonusGun");
        Assert.Equal(10, inventari.casellePrese);
        Host.Run(2);
        Tocca(g, "00", "01");

        // Tapping two of them frees them: 10 - 2 leaves 8, and cell 00 is back to the Default tag.
        Assert.Equal(8, inventari.casellePrese);
        Assert.Equal("Default", Casella(g, "00").tag);
        Assert.Equal(2, g.punti);
    }

    [Fact]
    public void IlMagneteAttivaIBonusEIlPerCasoCambiaIlMoltiplicatore()
    {
        GrigliaDiGioco g = Partita("BonusMagnete", "BonusPerCaso");
        Tocca(g, "44");
        Casella(g, "00").GetComponent<SpriteRenderer>().sprite = g.spriteMolti;
        Apri();

        Usa("BonusMagnete");
        Assert.Equal(2, g.moltiplicatore);
        // The magnet is expected to trigger the bonus on 00 at once and give that cell its plain
        // sprite back.
        Assert.Same(g.spriteBase, Casella(g, "00").GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(0, PlayerPrefs.GetInt("BonusMagnete"));

        Host.Run(2);
        Apri();
        Usa("BonusPerCaso");
        // Math.Min caps every candidate at 4096, so 16384 counts as 4096 and the accepted values
        // are the powers of two from 4 to 4096.
        Assert.Contains(g.moltiplicatore, new[] { 4, 8, 16, 32, 64, 128, 256, 512, 1024, 2048, 4096, 16384 }.Select(m => System.Math.Min(m, 4096)));
        Assert.Equal(0, PlayerPrefs.GetInt("BonusPerCaso"));
    }

    [Fact]
    public void IRegaliAggiungonoBonusAllInventario()
    {
        GameObject[] schede = null;
        Host.BuildScene(() =>
        {
            Telecamera();
            new GameObject("Regalo", typeof(FaiUscireBonus));
            FaiScendereSchede scendi = new GameObject("Schede", typeof(GestisciLerp), typeof(FaiScendereSchede)).GetComponent<FaiScendereSchede>();
            schede = new[] { "4x", "Magnete", "Target", "Box", "Dito", "Gun" }.Select(n => new GameObject("Scheda" + n, typeof(SpriteRenderer), typeof(LerpIniziale))).ToArray();
            scendi.scheda4x = schede[0]; scendi.schedaMagnete = schede[1]; scendi.schedaTarget = schede[2];
            scendi.schedaBox = schede[3]; scendi.schedaDito = schede[4]; scendi.schedaGun = schede[5];
        });
        Host.Step();

        // Adds up what the gift left in all seven bonus keys.
        int regalati = bonus.Sum(b => PlayerPrefs.GetInt(b));
        int carte = Object.FindObjectsOfType<LerpIniziale>().Length;
        // One frame after building, the counted LerpIniziale objects must number 3 to 9, and the
        // bonuses given must exceed them by 3 to 10.
        Assert.InRange(carte, 3, 9);
        Assert.InRange(regalati - carte, 3, 10);
        // The six card templates themselves are expected to be switched off.
        Assert.All(schede, s => Assert.False(s.activeSelf));
    }

    [Fact]
    public void LInfoMostraLaDescrizioneDelBonus()
    {
        PlayerPrefs.SetInt("Lingua", (int)LANGUAGE.ENGLISH);
        GameObject finestra = null;
        Host.BuildScene(() =>
        {
            Telecamera();
            InfoSuBonus info = new GameObject("Script", typeof(InfoSuBonus)).GetComponent<InfoSuBonus>();
            info.bonusMagnete = info.bonus4x = info.bonusDito = info.bonusBox = info.bonusTarget = info.bonusPacchetto = "";
            info.bonus4xI = "Multiplier times four";
            info.velocita = 5;
            finestra = info.finestra = new GameObject("Finestra");
            Testo("Testo").transform.parent = finestra.transform;
            Bottone("Info4x", 0, 0).tag = "Info";
        });
        Host.Step();

        Host.Tap(GameObject.Find("Info4x"));
        Host.Run(2);

        Assert.Equal("Multiplier times four", finestra.transform.FindChild("Testo").GetComponent<TextMesh>().text);
        Assert.InRange(finestra.transform.position.y, -0.1f, 0.1f);
    }
}
