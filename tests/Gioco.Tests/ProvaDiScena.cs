using System;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: the tests run one at a time, each from a clean engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class ProvaDiScena
{
    protected ProvaDiScena() { Host.Reset(); }

    protected static GameObject Telecamera(params Type[] componenti)
    {
        GameObject camera = new GameObject("Main Camera", typeof(Camera));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        foreach (Type t in componenti) camera.AddComponent(t);
        return camera;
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
