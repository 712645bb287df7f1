using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: the tests run one at a time, each from a clean engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class ProvaDiScena
{
    // Ogni prova è un nuovo avvio del gioco: anche le istanze uniche (_instance) ripartono da zero.
    protected ProvaDiScena()
    {
        Host.Reset();
        foreach (Type tipo in typeof(GrigliaDiGioco).Assembly.GetTypes())
        {
            FieldInfo istanza = tipo.GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic);
            if (istanza != null) istanza.SetValue(null, null);
        }
    }

    // Un punto dello schermo dove non c'è niente da toccare.
    protected static readonly Vector3 vuoto = new Vector3(60, 60);

    protected static GameObject Telecamera(params Type[] componenti)
    {
        GameObject camera = new GameObject("Main Camera", typeof(Camera));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        foreach (Type t in componenti) camera.AddComponent(t);
        return camera;
    }

    // La scena della partita infinita costruita dall'avvio (prima: ritocchi prima che parta),
    // pronta a ricevere tocchi.
    protected static GrigliaDiGioco Griglia(Action<GrigliaDiGioco> prima = null)
    {
        GrigliaDiGioco griglia = null;
        Host.BuildScene(() =>
        {
            griglia = PartitaInfinito.Costruisci();
            prima?.Invoke(griglia);
        }, PartitaInfinito.Scena);
        Host.Run(1);
        return griglia;
    }

    // Nessun bonus compare a caso: le prove li mettono dove servono.
    protected static GrigliaDiGioco GrigliaSenzaBonus(Action<GrigliaDiGioco> prima = null)
    {
        GrigliaDiGioco g = Griglia(prima);
        g.possibilitaRiga = g.possibilitaColonna = g.possibilitaTutto = g.possibilitaMolti = g.possibilitaNuke = g.possibilitaMeno = 0;
        g.possibilitaCarro = g.possibilitaQuad = g.possibilitaUno = g.possibilitaQuattro = g.possibilitaCambio = g.possibilitaBacchetta = 0;
        g.possibilitaOtto = g.possibilitaMacchia = g.possibilitaMezzo = g.possibilitaMorte = 0;
        return g;
    }

    protected static GameObject Casella(GrigliaDiGioco griglia, string nome) { return griglia.transform.FindChild(nome).gameObject; }

    // Un tocco sulla casella, poi il tempo delle animazioni.
    protected static void Tocca(GrigliaDiGioco griglia, params string[] caselle)
    {
        foreach (string nome in caselle)
        {
            Host.Tap(Casella(griglia, nome));
            Host.Run(1.5f);
        }
    }

    protected static void Prese(GrigliaDiGioco griglia, params string[] caselle)
    {
        foreach (string nome in caselle) Casella(griglia, nome).tag = "Preso";
    }

    // Due tocchi, 00 e 22, su una griglia dove dopo il secondo non resta nessun bersaglio.
    protected static void PerdiPartita(GrigliaDiGioco griglia)
    {
        Tocca(griglia, "00");
        Prese(griglia, "30", "03", "52", "25", "04", "44", "40");
        Tocca(griglia, "22");
    }

    protected static TextMesh Testo(string nome)
    {
        return new GameObject(nome, typeof(TextMesh)).GetComponent<TextMesh>();
    }

    // Un oggetto toccabile: sprite e collider, alla posizione data.
    protected static GameObject Bottone(string nome, float x, float y, Transform padre = null)
    {
        GameObject bottone = new GameObject(nome, typeof(SpriteRenderer), typeof(BoxCollider));
        bottone.transform.position = new Vector3(x, y, 0);
        if (padre != null) bottone.transform.parent = padre;
        return bottone;
    }
}
