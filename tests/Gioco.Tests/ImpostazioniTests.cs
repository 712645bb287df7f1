/*
 * Tests the volume toggle and the settings ticks, which store 0 or 1 in PlayerPrefs. LinguaTests
 * checks how the first launch picks the language and how Multilingua shows text in it.
 */
using UnityEngine;
using Xunit;

// Volume e impostazioni.
public class ImpostazioniTests : ProvaDiScena
{
    [Fact]
    public void IlVolumeSiSpegneESiRiaccende()
    {
        Sprite max = new Sprite("max"), min = new Sprite("min");
        GameObject icona = null;
        Host.BuildScene(() =>
        {
            Telecamera();
            icona = Bottone("Volume", 0, 0);
            GestisciVolume volume = new GameObject("Script", typeof(GestisciVolume)).GetComponent<GestisciVolume>();
            volume.spritee = icona;
            volume.max = max;
            volume.min = min;
        });
        Host.Step();
        // After the first frame the volume setting is stored as 1, meaning on.
        Assert.Equal(1, PlayerPrefs.GetInt("Volume"));

        Host.Tap(icona);
        Assert.Equal(0, PlayerPrefs.GetInt("Volume"));
        // Assert.Same checks for the very sprite object given, not merely an equal one.
        Assert.Same(min, icona.GetComponent<SpriteRenderer>().sprite);

        Host.Tap(icona);
        Assert.Equal(1, PlayerPrefs.GetInt("Volume"));
        Assert.Same(max, icona.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void LeSpunteCambianoLeImpostazioni()
    {
        GameObject fps = null;
        Host.BuildScene(() =>
        {
            Telecamera();
            fps = Bottone("FPS", 0, 1);
            Bottone("TickColori", 0, -1);
            Impostazioni impostazioni = new GameObject("Script", typeof(Impostazioni)).GetComponent<Impostazioni>();
            impostazioni.colliderFPS = fps;
            impostazioni.tickFPS = new GameObject("TickFPS", typeof(SpriteRenderer), typeof(LerpIniziale));
        });
        Host.Step();

        Host.Tap(GameObject.Find("TickColori"));
        Assert.Equal(1, PlayerPrefs.GetInt("ColoreCaselleComeMoltiplicatore"));
        Host.Tap(fps);
        Assert.Equal(1, PlayerPrefs.GetInt("DebugFPSAttivo"));
        // Turning FPS on is expected to fade its tick in to full alpha.
        Assert.Equal(1, GameObject.Find("TickFPS").GetComponent<LerpIniziale>().coloreFinale.a);
        Host.Tap(GameObject.Find("TickColori"));
        // A second tap on the colors tick switches the setting back to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("ColoreCaselleComeMoltiplicatore"));
    }
}

// La lingua.
public class LinguaTests : ProvaDiScena
{
    /// <summary>
    /// Sets the system language the host reports and runs one frame of the first-question scene.
    /// </summary>
    static void PrimoAvvio(SystemLanguage lingua)
    {
        Host.SystemLanguage = lingua;
        Host.BuildScene(() => new GameObject("Domanda", typeof(AudioSource), typeof(GiaGiocato)));
        Host.Step();
    }

    [Fact]
    public void AlPrimoAvvioLaLinguaVieneDalSistemaEITestiLaSeguono()
    {
        PrimoAvvio(SystemLanguage.Italian);
        Assert.Equal((int)LANGUAGE.ITALIAN, PlayerPrefs.GetInt("Lingua"));
        PrimoAvvio(SystemLanguage.German);
        // A second launch with German keeps Italian, because the stored choice is not replaced.
        Assert.Equal((int)LANGUAGE.ITALIAN, PlayerPrefs.GetInt("Lingua"));

        TextMesh testo = null;
        Host.BuildScene(() =>
        {
            Multilingua multilingua = new GameObject("Titolo", typeof(TextMesh), typeof(Multilingua)).GetComponent<Multilingua>();
            multilingua.italiano = "Gioca NEWLINE ora";
            multilingua.inglese = "Play";
            testo = multilingua.GetComponent<TextMesh>();
        });
        Host.Step();
        // The NEWLINE marker becomes a line break, and the spaces around it stay.
        Assert.Equal("Gioca \n ora", testo.text);
    }
}
