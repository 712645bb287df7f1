/*
 * L'avvio: fa la parte dell'ospite (il player di Unity) per la scena della partita infinita,
 * PartitaInfinito. Costruisce la scena con lo stand-in del motore, poi gioca: le caselle da toccare
 * arrivano come argomenti (nomi come 44) o, senza argomenti, dallo standard input una per riga.
 * Ogni casella viene toccata attraverso la telecamera e il raycast; dopo ogni tocco stampa la
 * griglia, i punti, le mosse e il moltiplicatore. A partita finita stampa il punteggio e la scena
 * che il gioco carica dopo.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Everything here is static: Main builds the scene once through Costruisci, then sends each tap
/// through the host and prints Disegna and the counters after it.
/// </summary>
public static class PartitaInfinito {

	/// <summary>
	/// Name under which the scene is built. Main compares it with Application.loadedLevelName after
	/// every tap and during the final wait, so any change of level ends the game loop.
	/// </summary>
	public const string Scena = "PartitaInfinito";
	/// <summary>
	/// Spacing between cell centres. With a cell scale of 0.55 it leaves a 0.05 gap, and the nine
	/// columns span x = -2.4 to 2.4 around the grid origin.
	/// </summary>
	public const float Distanza = 0.6f;

	// La scena come la trova il gioco: la griglia "Griglia" con le sue 81 caselle "00".."88"
	// (riga e colonna) e gli oggetti che i campi della griglia e di Sconfitta chiedono.
	public static GrigliaDiGioco Costruisci () {
		// Tagged MainCamera below so that Camera.main finds it for the ray casts that turn taps
		// into hits. At z = -10 it sits in front of the cells, which lie at z = 0.
		GameObject camera = new GameObject ("Main Camera", typeof(Camera), typeof(TemaScuro));
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3 (0, 0, -10);
		camera.GetComponent<Camera> ().backgroundColor = new Color (0.94f, 0.94f, 0.94f);
		camera.GetComponent<TemaScuro> ().coloreNormale = new Color (0.94f, 0.94f, 0.94f);
		camera.GetComponent<TemaScuro> ().coloreScuro = new Color (0.04f, 0.04f, 0.04f);
		// Holds GestisciLerp and Percentuali. The same object is handed to Sconfitta.script and
		// set up for Percentuali at the end of this method.
		GameObject script = new GameObject ("Script", typeof(GestisciLerp), typeof(Percentuali));
		new GameObject ("AudioSconfitta", typeof(AudioSource));

		// Created before any Testo call, because Testo looks the grid up with
		// GameObject.Find("Griglia").
		GameObject oggetto = new GameObject ("Griglia", typeof(GrigliaDiGioco), typeof(Sconfitta), typeof(SalvaGriglia), typeof(RiavviaPartita));
		GrigliaDiGioco griglia = oggetto.GetComponent<GrigliaDiGioco> ();
		griglia.arcade = true;
		griglia.inf = true;
		griglia.mandaPunteggiINFINITO = true;
		griglia.moltiplicatore = 1;
		griglia.timerMoltiplicatore = 10;
		griglia.scalaFinCollider = Vector3.one;
		griglia.velocitaColorSfondo = 2;
		griglia.abilitaColorSfondo = true;
		griglia.possibilitaRiga = 4;
		griglia.possibilitaColonna = 4;
		griglia.possibilitaTutto = 2;
		griglia.possibilitaMolti = 6;
		griglia.possibilitaNuke = 2;
		griglia.possibilitaMeno = 2;
		griglia.possibilitaCarro = 2;
		griglia.possibilitaQuad = 2;
		griglia.possibilitaUno = 1;
		Colori (griglia);
		Sprites (griglia);
		// Builds the 81 cells in row-major order, so child index = riga * 9 + colonna, the order
		// Disegna relies on. The name is the row digit followed by the column digit, e.g. riga 3,
		// colonna 7 gives "37".
		for (int riga = 0; riga < 9; riga++) {
			for (int colonna = 0; colonna < 9; colonna++) {
				GameObject casella = new GameObject ("" + riga + colonna, typeof(SpriteRenderer), typeof(BoxCollider), typeof(LerpIniziale));
				// Every cell starts with the Possibile tag.
				casella.tag = "Possibile";
				casella.transform.parent = oggetto.transform;
				// Row 0 is at the top: "00" lands at (-2.4, 2.4), "44" at the grid centre and "88"
				// at (2.4, -2.4).
				casella.transform.localPosition = new Vector3 ((colonna - 4) * Distanza, (4 - riga) * Distanza, 0);
				casella.transform.localScale = new Vector3 (0.55f, 0.55f, 1);
				casella.GetComponent<SpriteRenderer> ().sprite = griglia.spriteBase;
				casella.GetComponent<LerpIniziale> ().colore = true;
				casella.GetComponent<LerpIniziale> ().velocita = 4;
				casella.GetComponent<LerpIniziale> ().coloreIniziale = new Color (1, 1, 1, 0);
			}
		}

		griglia.quadratino = Indicatore ("Quadratino");
		griglia.quadratino2 = Indicatore ("Quadratino2");
		griglia.piuUno = new GameObject ("PiuUno", typeof(TextMesh), typeof(Moto));
		griglia.piuUno.GetComponent<Moto> ().x = 0.3f;
		griglia.piuUno.GetComponent<Moto> ().y = 0.5f;
		griglia.piuUno.GetComponent<Moto> ().velocita = 2;
		griglia.audioPunti = Audio ("AudioPunti");
		griglia.audioTick = Audio ("AudioTick");
		griglia.audioMoltiplicaz = Audio ("AudioMoltiplicazione");
		griglia.audioBack = Audio ("AudioSottofondo");
		griglia.audioMacchia = Audio ("AudioMacchia");

		Sconfitta sconfitta = oggetto.GetComponent<Sconfitta> ();
		sconfitta.arcade = true;
		sconfitta.livello = "Sconfitta";
		sconfitta.accettaBonusResurrez = true;
		sconfitta.attesaLerp = 0.3f;
		sconfitta.attesaCambioLivello = 0.5f;
		sconfitta.velocita = 2;
		sconfitta.script = script;
		sconfitta.griglia2 = new GameObject ("Griglia2");
		sconfitta.griglia2.SetActive (false);
		// Reads audioBack, so this must stay after the Audio calls that assign it.
		sconfitta.audioDiScena = griglia.audioBack.gameObject;

		GameObject riprova = new GameObject ("Riprova", typeof(SpriteRenderer), typeof(BoxCollider));
		riprova.transform.position = new Vector3 (2, 4, 0);
		oggetto.GetComponent<RiavviaPartita> ().riavviaA = riprova;
		oggetto.GetComponent<RiavviaPartita> ().velocita = 5;

		// The three counters sit in a row at y = 3.6, with Mosse on the left, Punti in the middle
		// and Moltiplicatore on the right.
		Testo ("Punti", 0, 3.6f).punti = true;
		Testo ("Mosse", -2, 3.6f).mosse = true;
		Testo ("Moltiplicatore", 2, 3.6f).moltiplicatore = true;
		GameObject barra = new GameObject ("BarraTempo", typeof(SpriteRenderer), typeof(BarraTempo));
		barra.transform.position = new Vector3 (0, 3, 0);
		barra.transform.localScale = new Vector3 (5, 0.1f, 1);
		barra.GetComponent<BarraTempo> ().velocita = 5;
		GameObject percentuale = new GameObject ("PercentualeRiga", typeof(TextMesh), typeof(Percentuale));
		percentuale.GetComponent<Percentuale> ().griglia = oggetto;
		percentuale.GetComponent<Percentuale> ().riga = true;
		// Reads possibilitaRiga, so it must come after that field is set higher up.
		percentuale.GetComponent<Percentuale> ().percBase = griglia.possibilitaRiga;
		GameObject bottonePercentuali = new GameObject ("Percentuali", typeof(SpriteRenderer), typeof(BoxCollider));
		bottonePercentuali.transform.position = new Vector3 (-2, -4, 0);
		script.GetComponent<Percentuali> ().griglia = oggetto;
		// Reads the camera position set at the top, (0, 0, -10). posFinCamera changes only y, down
		// to -8.
		script.GetComponent<Percentuali> ().posInizCamera = camera.transform.position;
		script.GetComponent<Percentuali> ().posFinCamera = new Vector3 (0, -8, -10);
		script.GetComponent<Percentuali> ().vel = 2;
		return griglia;
	}

	static void Colori (GrigliaDiGioco griglia) {
		griglia.possibili = new Color (0.6f, 0.8f, 1);
		griglia.presi = new Color (0.29f, 0.5f, 0.84f);
		griglia.defaults = new Color (0.94f, 0.94f, 0.94f);
		griglia.bonus = new Color (1, 0.8f, 0.2f);
		griglia.malus = new Color (0.5f, 0, 0);
		griglia.molti = new Color (1, 0.4f, 0.4f);
		// An 11-step ramp with scala[i] = (1, 1 - 0.08i, 0.5 - 0.04i), so scala[0] = (1, 1, 0.5)
		// and scala[10] = (1, 0.2, 0.1). Each value from 2 to 2048 takes one step, and its S
		// variant takes the same colour.
		Color[] scala = new Color[11];
		for (int i = 0; i < scala.Length; i++) {
			scala [i] = new Color (1, 1 - i * 0.08f, 0.5f - i * 0.04f);
		}
		griglia.colore2 = griglia.colore2s = scala [0];
		griglia.colore4 = griglia.colore4s = scala [1];
		griglia.colore8 = griglia.colore8s = scala [2];
		griglia.colore16 = griglia.colore16s = scala [3];
		griglia.colore32 = griglia.colore32s = scala [4];
		griglia.colore64 = griglia.colore64s = scala [5];
		griglia.colore128 = griglia.colore128s = scala [6];
		griglia.colore256 = griglia.colore256s = scala [7];
		griglia.colore512 = griglia.colore512s = scala [8];
		griglia.colore1024 = griglia.colore1024s = scala [9];
		griglia.colore2048 = griglia.colore2048s = scala [10];
	}

	// Manca la grafica: ogni sprite è un segnaposto vuoto con il suo nome.
	static void Sprites (GrigliaDiGioco griglia) {
		// Each sprite is a separate object, so comparing references, as Disegna does with
		// spriteBase, tells the kinds apart.
		griglia.spriteBase = new Sprite ("Base"); griglia.spriteBaseS = new Sprite ("BaseS");
		griglia.spriteCol = new Sprite ("Colonna"); griglia.spriteColS = new Sprite ("ColonnaS");
		griglia.spriteRiga = new Sprite ("Riga"); griglia.spriteRigaS = new Sprite ("RigaS");
		griglia.spriteTutto = new Sprite ("Tutto"); griglia.spriteTuttoS = new Sprite ("TuttoS");
		griglia.spriteMolti = new Sprite ("Molti"); griglia.spriteMoltiS = new Sprite ("MoltiS");
		griglia.spriteNuke = new Sprite ("Nuke"); griglia.spriteNukeS = new Sprite ("NukeS");
		griglia.spriteMeno = new Sprite ("Meno"); griglia.spriteMenoS = new Sprite ("MenoS");
		griglia.spriteCarro = new Sprite ("Carro"); griglia.spriteCarroS = new Sprite ("CarroS");
		griglia.spriteQuad = new Sprite ("Quad"); griglia.spriteQuadS = new Sprite ("QuadS");
		griglia.spriteUno = new Sprite ("Uno"); griglia.spriteUnoS = new Sprite ("UnoS");
		griglia.spriteQuattro = new Sprite ("Quattro"); griglia.spriteQuattroS = new Sprite ("QuattroS");
		griglia.spriteBacchetta = new Sprite ("Bacchetta"); griglia.spriteBacchettaS = new Sprite ("BacchettaS");
		griglia.spriteOtto = new Sprite ("Otto"); griglia.spriteOttoS = new Sprite ("OttoS");
		griglia.spriteMacchia = new Sprite ("Macchia"); griglia.spriteMacchiaS = new Sprite ("MacchiaS");
		griglia.spriteCambio = new Sprite ("Cambio"); griglia.spriteCambioS = new Sprite ("CambioS");
		griglia.spriteMezzo = new Sprite ("Mezzo"); griglia.spriteMezzoS = new Sprite ("MezzoS");
		griglia.spriteMorte = new Sprite ("Morte"); griglia.spriteMorteS = new Sprite ("MorteS");
	}

	/// <summary>
	/// Both markers get the same AumentaSempre settings; only the name differs.
	/// </summary>
	static GameObject Indicatore (string nome) {
		GameObject indicatore = new GameObject (nome, typeof(SpriteRenderer), typeof(AumentaSempre));
		indicatore.GetComponent<AumentaSempre> ().scalaFin = new Vector3 (2, 2, 1);
		indicatore.GetComponent<AumentaSempre> ().velocita = 3;
		indicatore.GetComponent<AumentaSempre> ().maxAlpha = 0.6f;
		return indicatore;
	}

	static AudioSource Audio (string nome) {
		return new GameObject (nome, typeof(AudioSource)).GetComponent<AudioSource> ();
	}

	/// <summary>
	/// Returns the TestoUgualeA component so that the caller picks the value it shows by setting
	/// one flag on it.
	/// </summary>
	static TestoUgualeA Testo (string nome, float x, float y) {
		GameObject testo = new GameObject (nome, typeof(TextMesh), typeof(TestoUgualeA));
		testo.transform.position = new Vector3 (x, y, 0);
		testo.GetComponent<TestoUgualeA> ().griglia = GameObject.Find ("Griglia");
		return testo.GetComponent<TestoUgualeA> ();
	}

	// Una riga per riga della griglia: X presa, O bersaglio, . libera, B bonus su un bersaglio, b bonus libero.
	public static string Disegna (GrigliaDiGioco griglia) {
		StringBuilder disegno = new StringBuilder ();
		for (int i = 0; i < 81; i++) {
			Transform casella = griglia.transform.GetChild (i);
			bool bersaglio = casella.tag == "Possibile" || casella.tag == "Possibile2";
			// Taken cells are checked first, so a taken cell shows X whatever its sprite.
			if (casella.tag == "Preso" || casella.tag == "Preso2") {
				disegno.Append ('X');
			} else if (casella.GetComponent<SpriteRenderer> ().sprite != griglia.spriteBase) {
				disegno.Append (bersaglio ? 'B' : 'b');
			} else {
				disegno.Append (bersaglio ? 'O' : '.');
			}
			// Ends a row after indices 8, 17, …, 80, giving nine lines of nine characters.
			if (i % 9 == 8) {
				disegno.Append ('\n');
			}
		}
		return disegno.ToString ();
	}

	static int Main (string[] argomenti) {
		Host.Reset ();
		GrigliaDiGioco griglia = null;
		// The callback stores the built grid in the local griglia, which Main uses from here on.
		Host.BuildScene (() => griglia = Costruisci (), Scena);
		//la griglia accetta tocchi dopo l'animazione iniziale
		Host.Run (1);
		Console.WriteLine ("X presa, O bersaglio, . libera, B bonus su un bersaglio, b bonus libero");
		Console.Write (Disegna (griglia));
		// Command-line arguments take priority. With none, Righe reads standard input lazily, so
		// each line is tapped as soon as it is read.
		IEnumerable<string> caselle = argomenti.Length > 0 ? argomenti : Righe ();
		foreach (string nome in caselle) {
			// Trim lets names such as " 44 " match. An unknown name is reported and skipped
			// without a tap.
			Transform casella = griglia.transform.FindChild (nome.Trim ());
			if (casella == null) {
				Console.WriteLine ("Casella sconosciuta: " + nome);
				continue;
			}
			Host.Tap (casella.gameObject);
			// After the tap the host runs for 1.5 before anything is printed. If the level changed
			// during that time, the loop stops without printing.
			Host.Run (1.5f);
			if (Application.loadedLevelName != Scena) {
				break;
			}
			Console.WriteLine ("tocco " + casella.name);
			Console.Write (Disegna (griglia));
			Console.WriteLine ("punti: " + griglia.punti + "  mosse: " + griglia.mosse + "  moltiplicatore: x" + griglia.moltiplicatore);
		}
		// After input ends, steps at most 600 times while haiPerso is set and the scene is still
		// loaded. This lets a lost game reach its level change, while a live game does not wait at
		// all.
		for (int attesa = 0; attesa < 600 && griglia.haiPerso && Application.loadedLevelName == Scena; attesa++) {
			Host.Step ();
		}
		// Only a change of level prints the final score. Ending input during a live game prints
		// nothing more.
		if (Application.loadedLevelName != Scena) {
			Console.WriteLine ("Partita finita. Punteggio finale: " + griglia.punti);
			Console.WriteLine ("Scena successiva: " + Application.loadedLevelName);
		}
		// Returns 0 in every case, including unknown cells.
		return 0;
	}

	/// <summary>
	/// Skips blank or whitespace-only lines and stops at end of input, when ReadLine returns null.
	/// </summary>
	static IEnumerable<string> Righe () {
		string riga;
		while ((riga = Console.ReadLine ()) != null) {
			if (riga.Trim () != string.Empty) {
				yield return riga;
			}
		}
	}
}
