/*
 * Loads the Inizializzazione scene as soon as this object wakes.
 */
using UnityEngine;

public class AvviaInizializzazione : MonoBehaviour {

    void Awake()
    {
        Application.LoadLevel("Inizializzazione");
    }
}
