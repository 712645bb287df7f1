using UnityEngine;
using Xunit;

// J9: le sfide.
public class SfideTests : ProvaDiScena
{
    [Fact]
    public void IlSegnaleDelleNuoveSfideCompareAllInstallazioneESparisceDopoTreAvvii()
    {
        for (int avvio = 1; avvio <= 4; avvio++)
        {
            GameObject segnale = null;
            Host.BuildScene(() => segnale = new GameObject("Nuove", typeof(NuoveSfide)));
            Host.Step();
            Assert.Equal(avvio < 4, segnale.activeSelf);
        }
    }
}
