/*
 * Tests for the two shops. NegozioTests seeds Crediti in PlayerPrefs, builds a scene with one shop
 * script and its buttons, taps, and checks the stored purchase flags and the remaining balance.
 * ScenaSfondi holds the shared setup: two background buttons priced 30 and 50. NegozioCreditiTests
 * checks that tapping a real-money button changes nothing until the store reports the purchase
 * through StoreEvents.
 */
using UnityEngine;
using Xunit;

// Il negozio a crediti.
public class NegozioTests : ProvaDiScena
{
    void ScenaSfondi()
    {
        Host.BuildScene(() =>
        {
            Telecamera();
            AcquistaSfondi negozio = new GameObject("Negozio", typeof(AudioSource), typeof(AcquistaSfondi)).GetComponent<AcquistaSfondi>();
            negozio.costo1 = 30;
            negozio.costo3 = 50;
            // Both buttons share the name RettangoloAcquista and differ only by their parent,
            // Sfondo1 or Sfondo3, and their height, so the tap position decides which background
            // is bought.
            Bottone("RettangoloAcquista", 0, 2, new GameObject("Sfondo1").transform);
            Bottone("RettangoloAcquista", 0, -2, new GameObject("Sfondo3").transform);
        });
        Host.Step();
    }

    [Fact]
    public void UnoSfondoSiCompraConICrediti()
    {
        PlayerPrefs.SetInt("Crediti", 100);
        ScenaSfondi();
        // 960 - 2 * 192 = 576 pixels; the assertions show this point hits the Sfondo3 button
        // placed at y = -2.
        Host.Tap(new Vector3(540, 960 - 2 * 192));

        Assert.Equal(1, PlayerPrefs.GetInt("Sfondo3"));
        Assert.Equal(0, PlayerPrefs.GetInt("Sfondo1"));
        // 100 credits minus costo3 50 leaves 50, and Sfondo1 stays unbought.
        Assert.Equal(50, PlayerPrefs.GetInt("Crediti"));
    }

    [Fact]
    public void SenzaCreditiBastantiNonSiCompra()
    {
        // A balance of 50 against costo3 50: the test expects no purchase and the balance
        // untouched.
        PlayerPrefs.SetInt("Crediti", 50);
        ScenaSfondi();
        Host.Tap(new Vector3(540, 960 - 2 * 192));

        Assert.Equal(0, PlayerPrefs.GetInt("Sfondo3"));
        Assert.Equal(50, PlayerPrefs.GetInt("Crediti"));
    }

    [Fact]
    public void IlLimiteDelMoltiplicatoreRaddoppiaPerIlSuoPrezzo()
    {
        PlayerPrefs.SetInt("Crediti", 20);
        // Italian is selected so the cost label can be compared with its Italian text.
        PlayerPrefs.SetInt("Lingua", (int)LANGUAGE.ITALIAN);
        GameObject bottone = null;
        Host.BuildScene(() =>
        {
            Telecamera();
            AcquistaAltro negozio = new GameObject("Negozio", typeof(AudioSource), typeof(AcquistaAltro)).GetComponent<AcquistaAltro>();
            negozio.costo = new GameObject("Costo", typeof(TextMesh)).GetComponent<TextMesh>();
            negozio.costo2 = new GameObject("Costo2", typeof(TextMesh)).GetComponent<TextMesh>();
            bottone = Bottone("AumentaMoltiplicatore", 0, 0);
        });
        Host.Step();
        Assert.Equal("Costo: 8 crediti", GameObject.Find("Costo").GetComponent<TextMesh>().text);

        Host.Tap(bottone);

        Assert.Equal(8192, PlayerPrefs.GetInt("LimiteMoltiplicatore"));
        // One purchase at 8 credits leaves 20 - 8 = 12, and the stored limit reads 8192.
        Assert.Equal(12, PlayerPrefs.GetInt("Crediti"));
    }
}

// Il negozio a soldi veri.
public class NegozioCreditiTests : ProvaDiScena
{
    [Fact]
    public void IlMarketNonIncassaESoloUnAcquistoAnnunciatoDaICrediti()
    {
        PlayerPrefs.SetInt("Crediti", 5);
        Host.BuildScene(() =>
        {
            Telecamera();
            // aggiuntaDa089 is what the first currency pack adds: 5 + 100 = 105 once the purchase
            // event arrives.
            new GameObject("Negozio", typeof(Soomla.Store.Example.GestioneAcquisti)).GetComponent<Soomla.Store.Example.GestioneAcquisti>().aggiuntaDa089 = 100;
            Bottone("Acquista089", 0, 0);
        });
        Host.Step();

        Host.Tap(GameObject.Find("Acquista089"));
        // The tap alone must leave the balance at 5 and log no error; credits arrive only with
        // OnItemPurchased.
        Assert.Equal(5, PlayerPrefs.GetInt("Crediti"));
        Assert.Empty(Host.Errors);

        Soomla.Store.StoreEvents.OnItemPurchased(new Soomla.Store.Example.MuffinRushAssets().GetCurrencyPacks()[0], "");
        Assert.Equal(105, PlayerPrefs.GetInt("Crediti"));
        Assert.Contains(UnityEngine.Analytics.Analytics.Events, e => e.Key == "Transaction" && (string)e.Value["productId"] == "Crediti da 0,89");
    }
}
