using UnityEngine;
using System.Collections.Generic;

public class GestioneSalvatagii : MonoBehaviour {
    public GameObject salva;
    public GameObject carica;

    GameObject preso;

    List<byte> _updateMessage;

    byte[] dati;

	// Use this for initialization
	void Start () {
        _updateMessage = new List<byte>(2);

        _updateMessage.Clear();
        _updateMessage.Add(((byte) 'A'));
        _updateMessage.Add(((byte) 'U'));
        dati = _updateMessage.ToArray();
	}
	
	// Update is called once per frame
	void Update () {
        preso = RaycastFunction.Instance.RitornaHit();

        if (preso == salva) {
            //chiamo la funzione di salvataggio passandogli il messaggio con dentro le lettere A e U perchè deve essere registrato il salvataggio
            SistemaSalvataggi.Instance.Salva(dati);
        }
        else if (preso == carica) {
            //chiamo la funzione di caricamento senza parametri perchè le Player Prefs sono già state riempite dal ricevitore dell'update con le informazioni ricevute
            SistemaSalvataggi.Instance.MostraUI();
        }
	}
}
