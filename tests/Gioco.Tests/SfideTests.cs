/*
 * Covers the challenge flow: the new-challenges badge, set selection, the card browser built by
 * Carte, and challenge scenes built by Sfida with nine bonus chances zeroed. It also covers the
 * defeat screen for challenges, the reward display, a tap-count unlock and how finished challenges
 * change bonus odds. Challenge state passes only through PlayerPrefs keys such as SfidaN (0 open,
 * 1 locked, 2 completed) and SfidaAttivata, and through the loaded level name. Every check follows
 * a Step or Run of the host.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Le sfide.
public class SfideTests : ProvaDiScena
{
    [Fact]
    public void IlSegnaleDelleNuoveSfideCompareAllInstallazioneESparisceDopoTreAvvii()
    {
        // Four launches from a clean state: the badge shows on launches 1 to 3 and is hidden on
        // the fourth.
        for (int avvio = 1; avvio <= 4; avvio++)
        {
            GameObject segnale = null;
            Host.BuildScene(() => segnale = new GameObject("Nuove", typeof(NuoveSfide)));
            Host.Step();
            Assert.Equal(avvio < 4, segnale.activeSelf);
        }
    }

    [Fact]
    public void UnSetPortaAllaSuaSchermataDiSfide()
    {
        Host.BuildScene(() =>
        {
            Telecamera();
            ScegliSetSfide scelta = new GameObject("Script", typeof(AudioSource), typeof(ScegliSetSfide)).GetComponent<ScegliSetSfide>();
            scelta.attesa = 0.3f;
            // x alternates between 1 and -1 (i=1 gives 1, i=2 gives -1), and y drops one unit per
            // set from 2 to -3, so no two buttons overlap.
            GameObject[] set = Enumerable.Range(1, 6).Select(i => Bottone("Set" + i, (i % 2) * 2 - 1, 3 - i)).ToArray();
            scelta.set1 = set[0]; scelta.set2 = set[1]; scelta.set3 = set[2]; scelta.set4 = set[3]; scelta.set5 = set[4]; scelta.set6 = set[5];
        });
        Host.Step();

        Host.Tap(GameObject.Find("Set4"));
        // 0.4 is longer than the 0.3 attesa, so the level change has happened by the check.
        Host.Run(0.4f);
        Assert.Equal("Sfide4", Application.loadedLevelName);
    }

    // Le carte delle sfide 5, 6 e 7 al primo avvio: la 5 è aperta, la 6 bloccata.
    static Scorri Carte()
    {
        // Italian is fixed so the texts checked later, such as "Bloccata", all come in one
        // language.
        PlayerPrefs.SetInt("Lingua", (int)LANGUAGE.ITALIAN);
        Scorri scorri = null;
        Host.BuildScene(() =>
        {
            Telecamera();
            new GameObject("AudioBottoniMenu", typeof(AudioSource));
            scorri = new GameObject("Script", typeof(GestisciLerp), typeof(Scorri)).GetComponent<Scorri>();
            scorri.aumentoI = 4;
            scorri.velocita = 1;
            scorri.contenitoreSfide = new GameObject("Sfide", typeof(LerpIniziale));
            // Cards 5 to 7 each get a Numero text with their number and a Lucchetto sprite.
            // descrizione and ricompensa hold one entry per card, in the same order.
            for (int i = 5; i <= 7; i++)
            {
                GameObject carta = new GameObject("Carta" + i, typeof(SpriteRenderer), typeof(LerpIniziale));
                carta.transform.parent = scorri.contenitoreSfide.transform;
                TextMesh numero = Testo("Numero");
                numero.text = "" + i;
                numero.transform.parent = carta.transform;
                new GameObject("Lucchetto", typeof(SpriteRenderer)).transform.parent = carta.transform;
            }
            scorri.descrizione = new[] { "Fai 30 punti in 15 mosse", "Colora 15 caselle", "Cancella 6 righe" };
            scorri.ricompensa = new[] { "Bonus x4", "Bonus carro", "Righe" };
            scorri.frecciaDx = Bottone("FrecciaDx", 2, 0);
            scorri.frecciaSx = Bottone("FrecciaSx", -2, 0);
            scorri.indietro = Bottone("Indietro", -2, 4);
            scorri.indietro.AddComponent<AudioSource>();
            scorri.indietro.AddComponent<TornaAlMenu>();
            Bottone("Avvia", 0, -3).tag = "AvviaSfida";
            foreach (string nome in new[] { "Descrizione", "Ricompensa" })
            {
                TextMesh testo = Testo(nome);
                testo.gameObject.AddComponent<DissolvenzaTesto>().velocita = 5;
                testo.gameObject.AddComponent<TestoUgualeA>();
            }
            // The two texts are built the same way until these flags pick which field each one
            // mirrors.
            GameObject.Find("Descrizione").GetComponent<TestoUgualeA>().SFIDEdescr = true;
            GameObject.Find("Ricompensa").GetComponent<TestoUgualeA>().SFIDEricom = true;
        });
        Host.Step();
        return scorri;
    }

    [Fact]
    public void AlPrimoAvvioSiApronoLePrimeSfideDiOgniSet()
    {
        Carte();
        // Collects the challenges from 1 to 65 that are still at 0 after the first launch; every
        // other one must be 1.
        int[] aperte = Enumerable.Range(1, 65).Where(n => PlayerPrefs.GetInt("Sfida" + n) == 0).ToArray();
        // The expected open ranges are 1-5, 16-19, 26-32, 36-39, 46-50 and 56-60. Start 26 gets
        // seven, starts 1, 46 and 56 get five, and the rest get four.
        int[] attese = new[] { 1, 16, 26, 36, 46, 56 }.SelectMany(p => Enumerable.Range(p, p == 26 ? 7 : (p == 1 || p >= 46 ? 5 : 4))).ToArray();
        Assert.Equal(attese, aperte);
        Assert.All(Enumerable.Range(1, 65).Except(aperte), n => Assert.Equal(1, PlayerPrefs.GetInt("Sfida" + n)));
    }

    [Fact]
    public void LeFrecceScorronoLeCarteESoloUnaSfidaApertaParte()
    {
        Scorri scorri = Carte();
        // After one second the fade shows card index 0, which is the first entry of each array.
        Host.Run(1);
        Assert.Equal("Fai 30 punti in 15 mosse", GameObject.Find("Descrizione").GetComponent<TextMesh>().text);
        Assert.Equal("Bonus x4", GameObject.Find("Ricompensa").GetComponent<TextMesh>().text);

        Host.Tap(GameObject.Find("FrecciaDx"));
        Host.Run(1);
        Assert.Equal(1, scorri.indice);
        // Index 1 is challenge 6, which Carte leaves locked, so its reward reads "Bloccata" and
        // Avvia leaves SfidaAttivata at 0.
        Assert.Equal("Bloccata", GameObject.Find("Ricompensa").GetComponent<TextMesh>().text);
        Host.Tap(GameObject.Find("Avvia"));
        Host.Run(1);
        Assert.Equal(0, PlayerPrefs.GetInt("SfidaAttivata"));

        Host.Tap(GameObject.Find("FrecciaSx"));
        // Back on index 0 (challenge 5, which is open), Avvia stores 5 at once, before the scene
        // change.
        Host.Tap(GameObject.Find("Avvia"));
        Assert.Equal(5, PlayerPrefs.GetInt("SfidaAttivata"));
        Host.Run(0.8f);
        Assert.Equal("PartitaSfida", Application.loadedLevelName);
    }

    // Una freccia tenuta scorre le carte finché il dito resta sopra; uscendone non succede altro.
    // Senza griglia la musica della schermata sale comunque.
    [Fact]
    public void LaFrecciaTenutaScorreFinoAllUltimaCartaEIlDitoPuoUscirne()
    {
        Scorri scorri = Carte();
        PlayerPrefs.SetInt("Volume", 1);
        AudioSource musica = new GameObject("Musica", typeof(AudioSource)).GetComponent<AudioSource>();
        musica.volume = 0;
        // The music starts at volume 0 and is wired to the back button's audioDiScena. The scene
        // has no grid, yet the volume must still rise above 0.5.
        GameObject.Find("Indietro").GetComponent<TornaAlMenu>().audioDiScena = musica.gameObject;

        Host.Hold(Host.ScreenPoint(GameObject.Find("FrecciaDx")));
        Host.Run(1);
        // The held finger moves to the empty point before release. The index must stop at 2, the
        // last of three cards, and Host.Errors must stay empty.
        Host.Hold(vuoto);
        Host.Run(0.5f);
        Host.Release();
        Host.Step();

        Assert.Equal(2, scorri.indice);
        Assert.True(musica.volume > 0.5f);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void IlTastoPNonCancellaISalvataggi()
    {
        Carte();
        PlayerPrefs.SetInt("Crediti", 30);
        // Holding "p" for 0.2 must leave Crediti at 30 and challenge 6 still locked.
        Host.HoldKey("p", true);
        Host.Run(0.2f);
        Assert.Equal(30, PlayerPrefs.GetInt("Crediti"));
        Assert.Equal(1, PlayerPrefs.GetInt("Sfida6"));
    }

    // La scena PartitaSfida: AttivaSfida accende solo la radice della sfida scelta e ne prende il
    // primo figlio come griglia.
    static GrigliaDiGioco Sfida(int numero, Action<GrigliaDiGioco, GameObject> prepara = null)
    {
        PlayerPrefs.SetInt("SfidaAttivata", numero);
        PlayerPrefs.SetString("TemaAttivato", "Chiaro");
        GrigliaDiGioco g = null;
        Host.BuildScene(() =>
        {
            g = PartitaInfinito.Costruisci();
            g.sfida = true;
            g.arcade = g.inf = false;
            Sconfitta sconfitta = g.GetComponent<Sconfitta>();
            sconfitta.sfide = true;
            sconfitta.arcade = false;
            sconfitta.livello = "SconfittaSfida";
            GameObject[] radici = Enumerable.Range(1, 65).Select(n => new GameObject("Sfida" + n)).ToArray();
            // Roots are 0-based while challenges start at 1, so challenge numero owns root
            // numero-1 and the grid.
            g.transform.parent = radici[numero - 1].transform;
            AttivaSfida attiva = GameObject.Find("Script").AddComponent<AttivaSfida>();
            attiva.debug = false;
            attiva.sfida = radici;
            // prepara runs inside the build, so objects it adds under the root exist before the
            // scene starts.
            prepara?.Invoke(g, radici[numero - 1]);
        }, "PartitaSfida");
        Host.Run(1);
        // These nine bonus chances are zeroed after the first second, once start-up has run, so
        // the taps below draw none of them.
        g.possibilitaRiga = g.possibilitaColonna = g.possibilitaTutto = g.possibilitaMolti = g.possibilitaNuke = 0;
        g.possibilitaMeno = g.possibilitaCarro = g.possibilitaQuad = g.possibilitaUno = 0;
        return g;
    }

    [Fact]
    public void LaSfidaUnoRiesceConCinquantaPuntiPrimaDiVentiCinqueSecondi()
    {
        GrigliaDiGioco g = Sfida(1);
        // GameObject.Find skips inactive objects, so a null for Sfida2 shows that its root was
        // switched off.
        Assert.Null(GameObject.Find("Sfida2"));
        // Two taps at multiplier 25 reach the 50 points named by the test.
        g.moltiplicatore = 25;

        Tocca(g, "44", "14");
        // Success marks Sfida1 as 2, counts one game played, and after 2 more seconds returns to
        // set 1's screen.
        Assert.Equal(2, PlayerPrefs.GetInt("Sfida1"));
        Assert.Equal(1, PlayerPrefs.GetInt("PartiteGiocate"));
        Host.Run(2);
        Assert.Equal("Sfide1", Application.loadedLevelName);
    }

    [Fact]
    public void LaSfidaUnoFallisceDopoVentiCinqueSecondi()
    {
        GrigliaDiGioco g = Sfida(1);
        Tocca(g, "44");
        // With the second that Sfida already ran, 23 seconds have passed here and 25 after the
        // next run, which is when the game is lost and Sfida1 is set to 0.
        Host.Run(22);
        Assert.False(g.haiPerso);
        Host.Run(2);

        Assert.True(g.haiPerso);
        Assert.Equal(0, PlayerPrefs.GetInt("Sfida1"));
        Assert.Equal(1, PlayerPrefs.GetInt("PartiteGiocate"));
        Host.Run(2);
        Assert.Equal("SconfittaSfida", Application.loadedLevelName);
    }

    [Fact]
    public void LaSfidaDueRiesceAllaVentottesimaMossaSenzaSuperareTrentaPunti()
    {
        GrigliaDiGioco g = Sfida(2);
        Tocca(g, "44");
        // 27 moves and 29 points make the next tap move 28 while the score is still under 30.
        g.mosse = 27;
        g.punti = 29;
        Tocca(g, "14");
        Assert.Equal(2, PlayerPrefs.GetInt("Sfida2"));
        // Completing this challenge also ends the game, so haiPerso is true as well.
        Assert.True(g.haiPerso);
    }

    [Fact]
    public void LaSfidaTreAprelaSeiFinoANove()
    {
        // Challenges 6 to 9 start locked at 1, so finding them at 0 afterwards shows that
        // completing challenge 3 opened them.
        for (int n = 6; n <= 9; n++) PlayerPrefs.SetInt("Sfida" + n, 1);
        GrigliaDiGioco g = Sfida(3);
        g.moltiplicatore = 10;
        Tocca(g, "44", "14");

        Assert.Equal(2, PlayerPrefs.GetInt("Sfida3"));
        Assert.All(Enumerable.Range(6, 4), n => Assert.Equal(0, PlayerPrefs.GetInt("Sfida" + n)));
    }

    [Fact]
    public void LaSfidaSetteRiesceAllaSestaRigaCancellata()
    {
        GrigliaDiGioco g = Sfida(7);
        // Five lines are already cleared. Cells 40 to 48 of row 4 are then taken by the taps and
        // by Prese, with 41 last, which makes the sixth cleared line.
        g.colRigCancellate = 5;
        Tocca(g, "44");
        Prese(g, "40", "42", "43", "45", "46", "47", "48");
        Tocca(g, "41");

        Assert.Equal(2, PlayerPrefs.GetInt("Sfida7"));
        Host.Run(2);
        // Like challenge 1, challenge 7 returns to Sfide1 after success.
        Assert.Equal("Sfide1", Application.loadedLevelName);
    }

    [Fact]
    public void LaSfidaSediciRiesceQuandoIlDisegnoEPreso()
    {
        GrigliaDiGioco g = Sfida(16, (griglia, radice) =>
        {
            // The drawing under the root lists cells 44, 14 and 17, and the challenge stays at 0
            // until the last of them is taken.
            GameObject disegno = new GameObject("ContenitoreSelezionabili");
            disegno.transform.parent = radice.transform;
            foreach (string nome in new[] { "44", "14", "17" })
            {
                GameObject casella = new GameObject(nome, typeof(SpriteRenderer), typeof(disattivatiSeCopiaPresa));
                casella.GetComponent<disattivatiSeCopiaPresa>().griglia = griglia;
                casella.transform.parent = disegno.transform;
            }
        });
        Tocca(g, "44", "14");
        Assert.Equal(0, PlayerPrefs.GetInt("Sfida16"));
        Tocca(g, "17");

        Assert.Equal(2, PlayerPrefs.GetInt("Sfida16"));
        Host.Run(2);
        Assert.Equal("Sfide2", Application.loadedLevelName);
    }

    [Fact]
    public void LaSfidaTrentaseiRiesceColpendoTuttiIBersagli()
    {
        GrigliaDiGioco g = Sfida(36, (griglia, radice) =>
        {
            foreach (string nome in new[] { "44", "14", "17" })
            {
                GameObject bersaglio = new GameObject("Bersaglio" + nome, typeof(SpriteRenderer), typeof(BoxCollider), typeof(AudioSource), typeof(Target));
                bersaglio.tag = "Bersaglio";
                bersaglio.transform.parent = radice.transform;
                // Each target is placed on its cell with z lowered by 1, at half scale.
                bersaglio.transform.position = Casella(griglia, nome).transform.position + new Vector3(0, 0, -1);
                bersaglio.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                bersaglio.GetComponent<Target>().griglia = griglia;
                bersaglio.GetComponent<Target>().scalaFin = Vector3.zero;
            }
        });
        Host.Tap(GameObject.Find("Bersaglio44"));
        Host.Tap(GameObject.Find("Bersaglio14"));
        // After two of the three targets and one second, the challenge is still 0. The third hit
        // completes it, and the score then reads 3.
        Host.Run(1);
        Assert.Equal(0, PlayerPrefs.GetInt("Sfida36"));
        Host.Tap(GameObject.Find("Bersaglio17"));

        Assert.Equal(2, PlayerPrefs.GetInt("Sfida36"));
        Assert.Equal(3, g.punti);
    }

    [Fact]
    public void DopoUnaSfidaPersaSiTornaAlSetOSiRiprova()
    {
        PlayerPrefs.SetInt("SfidaAttivata", 38);
        Host.BuildScene(() =>
        {
            Telecamera();
            // SfidaAttivata is 38 before the build. Start-up counts one game, and Torna leads to
            // Sfide4.
            new GameObject("Script", typeof(AudioSource), typeof(SchermataSconfittaSfida)).GetComponent<SchermataSconfittaSfida>().timerAttesa = 0.3f;
            Bottone("Torna", 0, 1);
            Bottone("Riprova", 0, -1);
        });
        Host.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("PartiteGiocate"));

        Host.Tap(GameObject.Find("Torna"));
        Host.Run(0.4f);
        Assert.Equal("Sfide4", Application.loadedLevelName);
    }

    [Fact]
    public void IlPremioCompareSoloASfideCompletate()
    {
        // With only challenge 3 completed, the reward stays hidden; once challenge 4 is completed
        // too, it shows.
        PlayerPrefs.SetInt("Sfida3", 2);
        GameObject premio = null;
        Host.BuildScene(() =>
        {
            premio = new GameObject("Premio", typeof(AttivaSoloSeSfideCompletate));
            premio.GetComponent<AttivaSoloSeSfideCompletate>().sfide = new[] { 3, 4 };
        });
        Host.Step();
        Assert.False(premio.activeSelf);

        PlayerPrefs.SetInt("Sfida4", 2);
        Host.BuildScene(() =>
        {
            premio = new GameObject("Premio", typeof(AttivaSoloSeSfideCompletate));
            premio.GetComponent<AttivaSoloSeSfideCompletate>().sfide = new[] { 3, 4 };
        });
        Host.Step();
        Assert.True(premio.activeSelf);
    }

    [Fact]
    public void VentunoToccoSbloccanoTutteLeSfide()
    {
        Host.BuildScene(() =>
        {
            Telecamera();
            Bottone("Logo", 0, 0).AddComponent<SbloccaTutteLeSfide>();
        });
        // Twenty taps change nothing. The twenty-first sets challenges 1 to 45 to 2 and Crediti to
        // 1000000.
        for (int i = 0; i < 20; i++) Host.Tap(GameObject.Find("Logo"));
        Assert.Equal(0, PlayerPrefs.GetInt("Sfida45"));
        Host.Tap(GameObject.Find("Logo"));

        Assert.All(Enumerable.Range(1, 45), n => Assert.Equal(2, PlayerPrefs.GetInt("Sfida" + n)));
        Assert.Equal(1000000, PlayerPrefs.GetInt("Crediti"));
    }

    [Fact]
    public void LeSfideCompletateCambianoLeProbabilitaDeiBonus()
    {
        // With 10 games played and challenges 7, 13 and 31 completed, the grid's start-up yields
        // these three bonus chances.
        PlayerPrefs.SetInt("PartiteGiocate", 10);
        PlayerPrefs.SetInt("Sfida7", 2);
        PlayerPrefs.SetInt("Sfida13", 2);
        PlayerPrefs.SetInt("Sfida31", 2);
        GrigliaDiGioco g = Griglia();

        Assert.Equal(6, g.possibilitaRiga);
        Assert.Equal(2, g.possibilitaBacchetta);
        Assert.Equal(4, g.possibilitaColonna);
    }
}
