/*
 * Checks how recording follows a scene: an AutoStartRecording object starts it, tapping back
 * pauses it, and a new scene resumes it. The defeat screen stops it, and its Replay button plays
 * the last game back with share text built from the saved score and language.
 */
using UnityEngine;
using Xunit;

// La registrazione della partita con Everyplay.
public class RegistrazioneTests : ProvaDiScena
{
    [Fact]
    public void LaPartitaSiRegistraSiFermaESiRiguarda()
    {
        GameObject indietro = null;
        GrigliaDiGioco g = GrigliaSenzaBonus(griglia =>
        {
            new GameObject("Registrazione", typeof(AutoStartRecording));
            indietro = Bottone("Indietro", -2, 4);
            indietro.AddComponent<AudioSource>();
            indietro.AddComponent<TornaAlMenu>().griglia = griglia.gameObject;
        });
        Assert.True(Everyplay.IsRecording());

        Host.Tap(indietro);
        Assert.True(Everyplay.IsPaused());

        // A new scene with its own AutoStartRecording resumes the paused recording, so both checks
        // below must hold at once.
        Host.BuildScene(() => new GameObject("Registrazione", typeof(AutoStartRecording)));
        Host.Step();
        Assert.True(Everyplay.IsRecording());
        Assert.False(Everyplay.IsPaused());

        // English and the stored value "42" produce the metadata string checked at the end.
        PlayerPrefs.SetInt("Lingua", (int)LANGUAGE.ENGLISH);
        PlayerPrefs.SetString("UltimaPartitaEveryplay", "42");
        SchermataSconfittaTests.Schermata(true);
        Assert.False(Everyplay.IsRecording());
        Host.Tap(GameObject.Find("Replay"));
        Assert.Equal(1, Everyplay.Replays);
        Assert.Equal("I've just reached 42 points in 9x9 !", Everyplay.Metadata["stringa"]);
    }
}
