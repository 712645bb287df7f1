/*
 * Covers background and theme choice, all kept in PlayerPrefs. Tapping an owned background
 * (SfondoN at 1) makes it the active one (2) and sets the old one back to 1. CambiaTema flips
 * TemaAttivato between Chiaro and Scuro and repaints the camera, and ApplicaTema's no button
 * stores Chiaro and returns to the menu. BordoSprite adds eight border copies unless Sfondo0 is
 * active. SfondoInPartitaTests builds a game whose Sfondi children all start inactive and checks
 * which background shows and how Sfondo5 follows the multiplier.
 */
using UnityEngine;
using Xunit;

// Scelta dello sfondo e del tema.
public class TemiTests : ProvaDiScena
{
    [Fact]
    public void ToccareUnoSfondoPossedutoLoAttivaAlPostoDelVecchio()
    {
        // Sfondo1 is active (2) and Sfondo2 only owned (1); after the tap the two values swap.
        PlayerPrefs.SetInt("Sfondo1", 2);
        PlayerPrefs.SetInt("Sfondo2", 1);
        GameObject nuovo = null;
        Host.BuildScene(() =>
        {
            Telecamera();
            GameObject sfondi = new GameObject("Sfondi");
            Bottone("Sfondo1", -1, 0, sfondi.transform);
            nuovo = Bottone("Sfondo2", 1, 0, sfondi.transform);
            new GameObject("SiDinamico", typeof(LerpIniziale));
            new GameObject("NoDinamico", typeof(LerpIniziale));
            AttivaSfondo scelta = new GameObject("Script", typeof(AttivaSfondo)).GetComponent<AttivaSfondo>();
            scelta.numeroSfondi = 3;
            scelta.sfondi = sfondi;
            scelta.sfondi2 = new GameObject("Sfondi2");
            scelta.tick = new GameObject("Tick");
            scelta.quadro = new GameObject("Quadro", typeof(LerpIniziale));
        });
        Host.Step();

        Host.Tap(nuovo);

        Assert.Equal(2, PlayerPrefs.GetInt("Sfondo2"));
        Assert.Equal(1, PlayerPrefs.GetInt("Sfondo1"));
    }

    [Fact]
    public void IlTemaScuroSiAttivaESiToglie()
    {
        PlayerPrefs.SetString("TemaAttivato", "Chiaro");
        GameObject camera = null, bottone = null;
        Host.BuildScene(() =>
        {
            camera = Telecamera(typeof(TemaScuro));
            camera.GetComponent<TemaScuro>().coloreNormale = Color.white;
            camera.GetComponent<TemaScuro>().coloreScuro = new Color(0.04f, 0.04f, 0.04f);
            bottone = Bottone("CambiaTema", 0, 0);
            CambiaTema tema = bottone.AddComponent<CambiaTema>();
            tema.tick1 = new GameObject("Tick1");
            tema.tick2 = new GameObject("Tick2");
        });
        Host.Step();

        // The first tap switches to Scuro, sets CambiatoPresi to 1 and ColorePossibiliR to 0.498,
        // paints the camera with coloreScuro and turns the button's renderer on. The second tap
        // restores Chiaro, white and the hidden renderer.
        Host.Tap(bottone);
        Assert.Equal("Scuro", PlayerPrefs.GetString("TemaAttivato"));
        Assert.Equal(1, PlayerPrefs.GetInt("CambiatoPresi"));
        Assert.Equal(0.498f, PlayerPrefs.GetFloat("ColorePossibiliR"));
        Assert.Equal(new Color(0.04f, 0.04f, 0.04f), camera.GetComponent<Camera>().backgroundColor);
        Assert.True(bottone.GetComponent<Renderer>().enabled);

        Host.Tap(bottone);
        Assert.Equal("Chiaro", PlayerPrefs.GetString("TemaAttivato"));
        Assert.Equal(Color.white, camera.GetComponent<Camera>().backgroundColor);
        Assert.False(bottone.GetComponent<Renderer>().enabled);
    }

    // La schermata del tema: "no" sceglie il chiaro anche dopo lo scuro.
    [Fact]
    public void LaSceltaDelTemaChiaroSostituisceLoScuro()
    {
        PlayerPrefs.SetString("TemaAttivato", "Scuro");
        ApplicaTema scelta = null;
        Host.BuildScene(() =>
        {
            Telecamera(typeof(LerpInizialeColoreCamera));
            scelta = new GameObject("Script", typeof(ApplicaTema)).GetComponent<ApplicaTema>();
            scelta.si = Bottone("Si", 0, 1);
            scelta.no = Bottone("No", 0, -1);
            scelta.attesa = 0.3f;
        });
        Host.Step();

        // 0.4 is longer than the 0.3 attesa, so MenuIniziale is loaded by the check.
        Host.Tap(scelta.no);
        Host.Run(0.4f);
        Assert.Equal("Chiaro", PlayerPrefs.GetString("TemaAttivato"));
        Assert.Equal("MenuIniziale", Application.loadedLevelName);
    }

    // Il bordo di uno sprite: otto copie intorno, o si spegne se lo sfondo scelto non lo vuole.
    [Fact]
    public void IlBordoDiUnoSpriteHaOttoCopieOSiSpegne()
    {
        GameObject sprite = null;
        Host.BuildScene(() =>
        {
            Telecamera();
            sprite = new GameObject("Sprite", typeof(SpriteRenderer), typeof(LerpIniziale), typeof(BordoSprite));
        });
        // After 0.1 the sprite has eight children, one for each border copy.
        Host.Run(0.1f);
        Assert.Equal(8, sprite.transform.childCount);

        // With Sfondo0 at 2, the component must end up disabled and log no error.
        PlayerPrefs.SetInt("Sfondo0", 2);
        Host.BuildScene(() => sprite = new GameObject("Sprite", typeof(SpriteRenderer), typeof(LerpIniziale), typeof(BordoSprite)));
        Host.Run(0.1f);
        Assert.False(sprite.GetComponent<BordoSprite>().enabled);
        Assert.Empty(Host.Errors);
    }
}

// Lo sfondo scelto durante la partita.
public class SfondoInPartitaTests : ProvaDiScena
{
    /// <summary>
    /// Static so the test bodies can reach the Sfondi root created inside the build callback.
    /// </summary>
    static GameObject sfondi;

    static GrigliaDiGioco PartitaConSfondi(params string[] nomi)
    {
        return GrigliaSenzaBonus(g =>
        {
            // Every named background starts inactive, so any that is active later was switched on
            // by AttivaSfondoAttivo.
            sfondi = new GameObject("Sfondi", typeof(AttivaSfondoAttivo));
            foreach (string nome in nomi)
            {
                GameObject sfondo = new GameObject(nome, typeof(SpriteRenderer));
                sfondo.transform.parent = sfondi.transform;
                sfondo.SetActive(false);
            }
        });
    }

    [Fact]
    public void LoSfondoSceltoSiVedeConIlSuoSprite()
    {
        // Sfondo3 is active and Sfondo2 only owned, so only Sfondo3 is shown. A separate
        // CaricaSfondo object then loads the sprite named by nomeSfondo.
        PlayerPrefs.SetInt("Sfondo3", 2);
        PlayerPrefs.SetInt("Sfondo2", 1);
        PartitaConSfondi("SfondoNO", "Sfondo2", "Sfondo3");
        Assert.True(sfondi.transform.FindChild("Sfondo3").gameObject.activeSelf);
        Assert.False(sfondi.transform.FindChild("Sfondo2").gameObject.activeSelf);

        GameObject caricato = null;
        Host.BuildScene(() =>
        {
            caricato = new GameObject("Sfondo3", typeof(SpriteRenderer), typeof(CaricaSfondo));
            caricato.GetComponent<CaricaSfondo>().nomeSfondo = "Sfondo3";
        });
        Assert.Equal("Sfondo3", caricato.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void LoSfondoCinqueSegueIlMoltiplicatoreEGiraSoloSeDinamico()
    {
        PlayerPrefs.SetInt("Sfondo5", 2);
        Sprite conAlpha = new Sprite("ConAlpha"), senzaAlpha = new Sprite("SenzaAlpha");
        GrigliaDiGioco g = PartitaConSfondi("SfondoNO", "Sfondo2", "Sfondo5");
        GameObject cinque = sfondi.transform.FindChild("Sfondo5").gameObject;
        // The starting position (1,0,5) lets the checks tell whether the background moved.
        cinque.transform.position = new Vector3(1, 0, 5);
        SINGOLO_Sfondo5 singolo = cinque.AddComponent<SINGOLO_Sfondo5>();
        singolo.conAlpha = conAlpha;
        singolo.senzaAlpha = senzaAlpha;
        cinque.AddComponent<Ruota>();
        // With SfondoDinamico not set, after a second the sprite is senzaAlpha and the position is
        // unchanged.
        Host.Run(1);
        Assert.Same(senzaAlpha, cinque.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(new Vector3(1, 0, 5), cinque.transform.position);

        // With SfondoDinamico at SI, taking cell 14 dressed as a multiplier piece switches the
        // sprite to conAlpha and moves the background. Its z rotation stays 0 to three decimal
        // places.
        PlayerPrefs.SetInt("SfondoDinamico", (int)E_SI_NO.SI);
        Tocca(g, "44");
        Casella(g, "14").GetComponent<SpriteRenderer>().sprite = g.spriteMolti;
        Tocca(g, "14");
        Assert.Same(conAlpha, cinque.GetComponent<SpriteRenderer>().sprite);
        Assert.NotEqual(new Vector3(1, 0, 5), cinque.transform.position);
        Assert.Equal(0, cinque.transform.rotation.eulerAngles.z, 3);
    }
}
