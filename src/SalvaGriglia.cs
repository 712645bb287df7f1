/*
 * Salva la partita infinita nelle PlayerPrefs quando si torna al menu e la rimette sulla griglia
 * all'avvio successivo: per ogni casella il tag, il tipo di bonus e la sua durata, poi punti, moltiplicatore,
 * mosse e tempo.
 */
using UnityEngine;

[RequireComponent (typeof(GrigliaDiGioco))]
public class SalvaGriglia : MonoBehaviour {

	GrigliaDiGioco griglia;

	//gli sprite della griglia, nell'ordine con cui vengono salvati (l'indice è il tipo di casella)
	Sprite[] Sprites () {
		griglia = GetComponent<GrigliaDiGioco> ();
		return new Sprite[] { griglia.spriteBase, griglia.spriteCol, griglia.spriteRiga, griglia.spriteTutto, griglia.spriteMolti,
			griglia.spriteNuke, griglia.spriteMeno, griglia.spriteCarro, griglia.spriteQuad, griglia.spriteUno, griglia.spriteQuattro,
			griglia.spriteBacchetta, griglia.spriteOtto, griglia.spriteMacchia, griglia.spriteCambio, griglia.spriteMezzo, griglia.spriteMorte };
	}

	public void Salva () {
		Sprite[] sprites = Sprites ();
		foreach (Transform casella in transform) {
			PlayerPrefs.SetString ("SalvataggioCasella" + casella.name, casella.tag);
			PlayerPrefs.SetInt ("SalvataggioSpriteCasella" + casella.name, System.Array.IndexOf (sprites, casella.GetComponent<SpriteRenderer> ().sprite));
			PlayerPrefs.SetInt ("SalvataggioDurataCasella" + casella.name, griglia.durata [System.Convert.ToInt16 (casella.name)]);
		}
		PlayerPrefs.SetInt ("SalvataggioPunti", (int)griglia.punti);
		PlayerPrefs.SetInt ("SalvataggioMoltiplicatore", griglia.moltiplicatore);
		PlayerPrefs.SetInt ("SalvataggioMosse", griglia.mosse);
		PlayerPrefs.SetFloat ("SalvataggioTempo", griglia.tempo);
	}

	public void StartA () {
		Sprite[] sprites = Sprites ();
		foreach (Transform casella in transform) {
			casella.tag = PlayerPrefs.GetString ("SalvataggioCasella" + casella.name);
			int tipo = PlayerPrefs.GetInt ("SalvataggioSpriteCasella" + casella.name);
			casella.GetComponent<SpriteRenderer> ().sprite = sprites [tipo > 0 ? tipo : 0];
			griglia.durata [System.Convert.ToInt16 (casella.name)] = PlayerPrefs.GetInt ("SalvataggioDurataCasella" + casella.name);
		}
		griglia.punti = PlayerPrefs.GetInt ("SalvataggioPunti");
		griglia.moltiplicatore = PlayerPrefs.GetInt ("SalvataggioMoltiplicatore");
		griglia.mosse = PlayerPrefs.GetInt ("SalvataggioMosse");
		griglia.tempo = PlayerPrefs.GetFloat ("SalvataggioTempo");
		//la partita era già cominciata: niente primo tocco, e il moltiplicatore riprende a scendere
		griglia.primo = griglia.mosse == 0;
		griglia.scendiTimer = griglia.moltiplicatore > 1;
	}
}
