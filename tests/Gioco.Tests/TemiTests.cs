using UnityEngine;
using Xunit;

// J12: scelta dello sfondo e del tema.
public class TemiTests : ProvaDiScena
{
    [Fact]
    public void ToccareUnoSfondoPossedutoLoAttivaAlPostoDelVecchio()
    {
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
}
