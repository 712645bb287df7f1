/*
 * Round-trips player progress through the Google Play saved-games client. Values set in
 * PlayerPrefs are written by the Salva button into the "Progressi9x9" save. PlayerPrefs is then
 * wiped, and the Carica button, with that save picked, must restore every key with its own type.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using Xunit;

// I salvataggi nel cloud di Google Play.
public class SalvataggiTests : ProvaDiScena
{
    [Fact]
    public void IProgressiSalvatiTornanoScegliendoIlSalvataggio()
    {
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate(null);
        PlayerPrefs.SetInt("Crediti", 50);
        PlayerPrefs.SetInt("Sfida3", 2);
        PlayerPrefs.SetInt("Sfondo4", 1);
        PlayerPrefs.SetInt("BonusGun", 3);
        PlayerPrefs.SetFloat("DurataMoltiplicatore", 12.5f);
        // 3000000000 is above int.MaxValue (2147483647), so this score can only round-trip as a
        // string.
        PlayerPrefs.SetString("SalvataggioPuntiStringa", "3000000000");
        Host.BuildScene(() =>
        {
            Telecamera();
            GestioneSalvatagii salvataggi = new GameObject("Script", typeof(GestioneSalvatagii)).GetComponent<GestioneSalvatagii>();
            salvataggi.salva = Bottone("Salva", 0, 1);
            salvataggi.carica = Bottone("Carica", 0, -1);
        });
        Host.Step();

        Host.Tap(GameObject.Find("Salva"));
        SavedGameClient cloud = (SavedGameClient)PlayGamesPlatform.Instance.SavedGame;
        byte[] dati = cloud.Data("Progressi9x9");
        // Only the first two bytes of the saved blob are checked, not its whole layout.
        Assert.Equal(new byte[] { (byte)'A', (byte)'U' }, new[] { dati[0], dati[1] });

        PlayerPrefs.DeleteAll();
        // The save to be chosen when Carica asks for one is named before the tap.
        cloud.PickNext = "Progressi9x9";
        Host.Tap(GameObject.Find("Carica"));

        Assert.Equal(50, PlayerPrefs.GetInt("Crediti"));
        Assert.Equal(2, PlayerPrefs.GetInt("Sfida3"));
        Assert.Equal(1, PlayerPrefs.GetInt("Sfondo4"));
        Assert.Equal(3, PlayerPrefs.GetInt("BonusGun"));
        Assert.Equal(12.5f, PlayerPrefs.GetFloat("DurataMoltiplicatore"));
        Assert.Equal("3000000000", PlayerPrefs.GetString("SalvataggioPuntiStringa"));
    }
}
