/*
 * Covers the tutorial scenes. GrigliaTutorial builds a "Tutorial" scene from the endless-game grid
 * with defeat off and nine bonus chances zeroed. Segui plays a tutorial by asking a callback,
 * every half second, which object to tap, and taps empty space when the callback returns null.
 * Bersaglio picks a cell tagged Possibile, preferring one with a given sprite. The two flow tests
 * read the tutorial's step flags to choose each tap, then check that MenuIniziale was reached and
 * AppenaAvviato set. Smaller tests cover the choice, continue and menu screens and the two
 * hand-guided steps.
 */
using System;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// I tutorial.
public class TutorialTests : ProvaDiScena
{
    // Un bersaglio da toccare: uno col bonus cercato, se c'è, altrimenti il primo.
    static GameObject Bersaglio(GrigliaDiGioco g, Sprite preferito = null)
    {
        // Only direct children of the grid that are tagged Possibile are searched; null comes back
        // when there are none.
        Transform[] bersagli = g.transform.Cast<Transform>().Where(t => t.tag == "Possibile").ToArray();
        // When preferito is null, the first search matches a cell without a sprite, if one exists,
        // before falling back to the first cell.
        return (bersagli.FirstOrDefault(t => t.GetComponent<SpriteRenderer>().sprite == preferito) ?? bersagli.FirstOrDefault())?.gameObject;
    }

    // La griglia di un tutorial: spenta finché il tutorial non la accende, senza sconfitta.
    static GrigliaDiGioco GrigliaTutorial(Action<GrigliaDiGioco> prepara)
    {
        GrigliaDiGioco griglia = null;
        Host.BuildScene(() =>
        {
            griglia = PartitaInfinito.Costruisci();
            griglia.GetComponent<Sconfitta>().enabled = false;
            griglia.possibilitaRiga = griglia.possibilitaColonna = griglia.possibilitaTutto = griglia.possibilitaMolti = 0;
            griglia.possibilitaNuke = griglia.possibilitaMeno = griglia.possibilitaCarro = griglia.possibilitaQuad = griglia.possibilitaUno = 0;
            // PartiteGiocate is set inside the build, so it is already in place when the scene
            // starts.
            PlayerPrefs.SetInt("PartiteGiocate", 10);
            prepara(griglia);
        }, "Tutorial");
        return griglia;
    }

    // Il giocatore segue il tutorial: a ogni passo tocca la casella che gli chiede, o lo schermo.
    static void Segui(Func<GameObject> casellaChiesta)
    {
        // 400 steps of 0.5 cap a stuck tutorial at 200 of run time. The loop ends as soon as the
        // level is no longer Tutorial.
        for (int passo = 0; passo < 400 && Application.loadedLevelName == "Tutorial"; passo++)
        {
            GameObject casella = casellaChiesta();
            // A null from the callback becomes a tap on the empty point vuoto, for steps that only
            // need a tap anywhere.
            Host.Tap(casella != null ? Host.ScreenPoint(casella) : vuoto);
            Host.Run(0.5f);
        }
    }

    /// <summary>
    /// Dissolvenza adds a colour fade from transparent white to white at speed 4 and returns it, so
    /// a field can hold the fade.
    /// </summary>
    static LerpIniziale Dissolvenza(GameObject oggetto)
    {
        LerpIniziale lerp = oggetto.AddComponent<LerpIniziale>();
        lerp.colore = true;
        lerp.velocita = 4;
        lerp.coloreIniziale = new Color(1, 1, 1, 0);
        lerp.coloreFinale = Color.white;
        return lerp;
    }

    [Fact]
    public void LaSceltaDelTutorialPortaAlleIstruzioniOAlMenu()
    {
        Host.BuildScene(() =>
        {
            Telecamera();
            ScegliTutorial scelta = new GameObject("Script", typeof(AudioSource), typeof(ScegliTutorial)).GetComponent<ScegliTutorial>();
            scelta.tutNorm = Bottone("Normale", 0, 2);
            scelta.scritte = Bottone("Scritte", 0, 0);
            scelta.nnt = Bottone("Niente", 0, -2);
            scelta.attesa = 0.3f;
        });
        Host.Step();
        Host.Tap(GameObject.Find("Normale"));
        Host.Run(0.4f);
        Assert.Equal("IstruzioniBase", Application.loadedLevelName);

        // A second scene with only the script checks that Escape leads back to MenuIniziale.
        Host.BuildScene(() => new GameObject("Script", typeof(AudioSource), typeof(ScegliTutorial)).GetComponent<ScegliTutorial>().attesa = 0.3f);
        Host.Step();
        Host.PressKey(KeyCode.Escape);
        Host.Run(0.4f);
        Assert.Equal("MenuIniziale", Application.loadedLevelName);
    }

    [Fact]
    public void ToccaPerContinuareVaAvantiEIndietroSaltaIlTutorial()
    {
        Host.BuildScene(() =>
        {
            Telecamera();
            ToccaPerContinuare tocca = Testo("Tocca").gameObject.AddComponent<ToccaPerContinuare>();
            tocca.livelloDopo = "Tutorial3";
            tocca.attesaCambioLivello = 0.3f;
        });
        Host.Step();
        Host.Tap(vuoto);
        Host.Run(0.4f);
        Assert.Equal("Tutorial3", Application.loadedLevelName);
        // Continuing also leaves PlayGamesPlatform as the active Social platform.
        Assert.Same(PlayGamesPlatform.Instance, Social.Active);

        // With noTu set, Escape jumps straight to SaltaTut after one step.
        Host.BuildScene(() => Testo("Tocca").gameObject.AddComponent<ToccaPerContinuare>().noTu = true);
        Host.Step();
        Host.PressKey(KeyCode.Escape);
        Host.Step();
        Assert.Equal("SaltaTut", Application.loadedLevelName);
    }

    [Fact]
    public void VaiAlMenuChiedeDelTutorialOTornaAlMenu()
    {
        Host.BuildScene(() =>
        {
            Telecamera();
            new GameObject("Script", typeof(VaiAlMenu)).GetComponent<VaiAlMenu>().toccax = Testo("Tocca").gameObject;
        });
        Host.Step();
        Host.Tap(vuoto);
        Host.Run(1);
        // By default a tap leads to TutorialChiedi and sets AppenaAvviato; with uso2 set, it leads
        // to MenuIniziale.
        Assert.Equal("TutorialChiedi", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("AppenaAvviato"));

        Host.BuildScene(() =>
        {
            VaiAlMenu menu = new GameObject("Script", typeof(VaiAlMenu)).GetComponent<VaiAlMenu>();
            menu.toccax = Testo("Tocca").gameObject;
            menu.uso2 = true;
        });
        Host.Step();
        Host.Tap(vuoto);
        Host.Run(1);
        Assert.Equal("MenuIniziale", Application.loadedLevelName);
    }

    [Fact]
    public void IlTutorialASediciPassiArrivaAlMenu()
    {
        TutorialOk tutorial = null;
        GrigliaDiGioco g = GrigliaTutorial(griglia =>
        {
            griglia.enabled = false;
            // Every cell is turned 90 degrees about y before the tutorial starts.
            foreach (Transform casella in griglia.transform) casella.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
            new GameObject("AudioTickMoltiplicatore", typeof(AudioSource));
            tutorial = new GameObject("Tutorial", typeof(TutorialOk)).GetComponent<TutorialOk>();
            tutorial.griglia = griglia.gameObject;
            tutorial.velocita = 1;
            tutorial.molti1 = new GameObject("Molti1");
            tutorial.molti2 = new GameObject("Molti2");
            tutorial.toccaPerContinuare = Testo("Tocca");
            Dissolvenza(tutorial.toccaPerContinuare.gameObject);
            tutorial.tutorial = Testo("TitoloTutorial");
            Dissolvenza(tutorial.tutorial.gameObject);
            tutorial.testoPrincipale = Testo("Testo");
            tutorial.testoPrincipaleD = Dissolvenza(tutorial.testoPrincipale.gameObject);
            tutorial.punti = Testo("PuntiTutorial");
            tutorial.punti.gameObject.SetActive(false);
            tutorial.lineaTut1 = new GameObject("Linea1", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
            tutorial.lineaTut2 = new GameObject("Linea2", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
            Dissolvenza(tutorial.lineaTut1.gameObject);
            Dissolvenza(tutorial.lineaTut2.gameObject);
            tutorial.indietro = new GameObject("Indietro");
            tutorial.testo1 = "uno"; tutorial.testo2 = "due"; tutorial.testo3 = "tre"; tutorial.testo4 = "quattro"; tutorial.testo5 = "cinque";
        });
        Host.Run(1);

        Segui(() =>
        {
            // The p flags choose the tap. At p5 or p8, with the grid on, it is a possible cell. At
            // p10 or p13 it is child 40. At p11 it is a multiplier piece while moves are at most
            // 20 and the multiplier at most 64. Anything else is a tap on empty space.
            if ((tutorial.p5 || tutorial.p8) && g.enabled) return Bersaglio(g);
            if (tutorial.p10 || tutorial.p13) return g.transform.GetChild(40).gameObject;
            if (tutorial.p11 && g.enabled && g.mosse <= 20 && g.moltiplicatore <= 64) return Bersaglio(g, g.spriteMolti);
            return null;
        });

        Assert.Equal("MenuIniziale", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("AppenaAvviato"));
    }

    // Chi non è collegato (senza rete, o ha annullato) riceve una sola richiesta di accesso.
    [Fact]
    public void IlTutorialChiedeLAccessoUnaVoltaSola()
    {
        // AppenaAvviato is 1 and no one is signed in, so after a second exactly one "Unsuccess"
        // line must appear in the console.
        PlayerPrefs.SetInt("AppenaAvviato", 1);
        Host.BuildScene(() =>
        {
            Telecamera();
            TutorialOk tutorial = new GameObject("Tutorial", typeof(TutorialOk)).GetComponent<TutorialOk>();
            tutorial.tutorial = Testo("TitoloTutorial");
            tutorial.indietro = new GameObject("Indietro");
        });
        Host.Run(1);
        Assert.Single(Host.Console, "Unsuccess");
    }

    [Fact]
    public void IlTutorialConLeScritteSiFaToccoDopoTocco()
    {
        TUTORIAL tutorial = null;
        GrigliaDiGioco g = GrigliaTutorial(griglia =>
        {
            griglia.enabled = false;
            Camera.main.gameObject.AddComponent<LerpInizialeColoreCamera>();
            tutorial = new GameObject("Tutorial", typeof(GestisciLerp), typeof(TUTORIAL)).GetComponent<TUTORIAL>();
            tutorial.griglia = griglia.gameObject;
            tutorial.testo = Testo("Testo").gameObject;
            tutorial.testo.AddComponent<DissolvenzaTesto>().velocita = 4;
            // casellaCentrale is cell 00, and col1 to col9 are cells 40 to 48 of row 4.
            tutorial.casellaCentrale = Casella(griglia, "00");
            tutorial.bordoSotto = new GameObject("BordoSotto", typeof(SpriteRenderer), typeof(ColoreComeSfondoCamera));
            tutorial.bordoSotto.GetComponent<ColoreComeSfondoCamera>().enabled = false;
            GameObject[] riga = Enumerable.Range(0, 9).Select(c => Casella(griglia, "4" + c)).ToArray();
            tutorial.col1 = riga[0]; tutorial.col2 = riga[1]; tutorial.col3 = riga[2]; tutorial.col4 = riga[3]; tutorial.col5 = riga[4];
            tutorial.col6 = riga[5]; tutorial.col7 = riga[6]; tutorial.col8 = riga[7]; tutorial.col9 = riga[8];
        });
        Host.Step();

        Segui(() =>
        {
            // fase12 comes first and taps col5 (cell 44). fase2 and fase4 tap any possible cell
            // once the grid accepts input, fase6 taps the first cell showing spriteRiga, and
            // fase10 taps the central cell while the multiplier is 1.
            if (tutorial.fase12) return tutorial.col5;
            if ((tutorial.fase2 || tutorial.fase4) && g.accettaInput) return Bersaglio(g);
            if (tutorial.fase6) return g.transform.Cast<Transform>().FirstOrDefault(t => t.GetComponent<SpriteRenderer>().sprite == g.spriteRiga)?.gameObject;
            if (tutorial.fase10 && g.moltiplicatore == 1) return tutorial.casellaCentrale;
            return null;
        });

        Assert.Equal("MenuIniziale", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("AppenaAvviato"));
    }

    // GiraIntorno: la mano passa da una casella all'altra e accende i tut della griglia, poi la
    // sconfitta chiude il passo.
    [Fact]
    public void LeManiDelTutorialAccendonoITutEFinisconoInSconfitta()
    {
        GiraIntorno mano = null;
        GrigliaDiGioco g = GrigliaTutorial(griglia =>
        {
            // prepara runs after GrigliaTutorial disables Sconfitta, so enabling it here brings
            // defeat back for this step.
            griglia.GetComponent<Sconfitta>().enabled = true;
            griglia.GetComponent<Sconfitta>().livello = "Tutorial2";
            mano = new GameObject("Mano", typeof(SpriteRenderer), typeof(GiraIntorno)).GetComponent<GiraIntorno>();
            mano.griglia = griglia.gameObject;
            mano.velocita = 2;
            mano.velRot = 4;
            // The hand's path is cells 44, 14, 17, 47, 77, 74, 71 and 41, and each of the seven
            // arrows gets a Punta child sprite.
            Transform[] caselle = new[] { "44", "14", "17", "47", "77", "74", "71", "41" }.Select(n => Casella(griglia, n).transform).ToArray();
            mano.casella1 = caselle[0]; mano.casella2 = caselle[1]; mano.casella3 = caselle[2]; mano.casella4 = caselle[3];
            mano.casella5 = caselle[4]; mano.casella6 = caselle[5]; mano.casella7 = caselle[6]; mano.casella8 = caselle[7];
            GameObject[] frecce = Enumerable.Range(1, 7).Select(i => new GameObject("Freccia" + i, typeof(Attivato))).ToArray();
            foreach (GameObject freccia in frecce)
            {
                freccia.GetComponent<Attivato>().griglia = griglia;
                freccia.GetComponent<Attivato>().velocita = 2;
                new GameObject("Punta", typeof(SpriteRenderer)).transform.parent = freccia.transform;
            }
            mano.freccia1 = frecce[0]; mano.freccia2 = frecce[1]; mano.freccia3 = frecce[2]; mano.freccia4 = frecce[3];
            mano.freccia5 = frecce[4]; mano.freccia6 = frecce[5]; mano.freccia7 = frecce[6];
        });
        // After 8 of running, the hand is in its second phase within 0.1 of cell 14, tut1 is on
        // and the grid takes no input.
        Host.Run(8);
        Assert.True(g.tut1);
        Assert.True(mano.fase2);
        Assert.False(g.accettaInput);
        Assert.InRange((mano.transform.position - Casella(g, "14").transform.position).magnitude, 0, 0.1f);

        // 19 more bring the total to 27: tut2 to tut7 are on and defeat has started. 2 more load
        // Tutorial2 with no errors.
        Host.Run(19);
        Assert.True(g.tut2 && g.tut3 && g.tut4 && g.tut5 && g.tut6 && g.tut7);
        Assert.True(g.GetComponent<Sconfitta>().parti);
        Host.Run(2);
        Assert.Equal("Tutorial2", Application.loadedLevelName);
        Assert.Empty(Host.Errors);
    }

    // GiraIntorno2 accende tut8: da lì la griglia prende le caselle sotto il dito, e
    // TutorialFinale2 chiude il passo dopo 17 mosse.
    [Fact]
    public void NelSecondoPassoIlDitoPrendeLeCaselleFinoAlLimiteDiMosse()
    {
        GiraIntorno2 mano = null;
        GrigliaDiGioco g = GrigliaTutorial(griglia =>
        {
            griglia.GetComponent<Sconfitta>().enabled = true;
            griglia.GetComponent<Sconfitta>().livello = "Tutorial3";
            mano = new GameObject("Mano", typeof(SpriteRenderer), typeof(GiraIntorno2)).GetComponent<GiraIntorno2>();
            mano.griglia = griglia.gameObject;
            mano.velocita = mano.velRot = 2;
            // timer3 to timer5 (60 to 62) lie beyond the at most 12.5 of time this test runs.
            mano.timer1 = 1; mano.timer2 = 2; mano.timer3 = 60; mano.timer4 = 61; mano.timer5 = 62;
            mano.casella1 = Casella(griglia, "44").transform;
            mano.casella2 = Casella(griglia, "14").transform;
            mano.casella3 = Casella(griglia, "17").transform;
            TutorialFinale2 finale = new GameObject("Finale", typeof(TutorialFinale2)).GetComponent<TutorialFinale2>();
            finale.griglia = griglia;
            finale.parte2 = true;
        });
        Host.Run(2.5f);
        Assert.True(g.tut8);
        // By 2.5, tut8 is on and cell 17 shows spriteCol.
        Assert.Same(g.spriteCol, Casella(g, "17").GetComponent<SpriteRenderer>().sprite);

        // Each pass holds on a fresh possible cell for 0.2, at most 40 times, until defeat. Play
        // must end with mosse at 18, and 2 more load Tutorial3.
        for (int i = 0; i < 40 && !g.haiPerso; i++)
        {
            Host.Hold(Host.ScreenPoint(Bersaglio(g)));
            Host.Run(0.2f);
        }
        Host.Release();

        Assert.Equal(18, g.mosse);
        Assert.True(g.haiPerso);
        Host.Run(2);
        Assert.Equal("Tutorial3", Application.loadedLevelName);
    }
}
