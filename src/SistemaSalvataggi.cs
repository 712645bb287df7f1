/*
 * Salvataggio dei progressi nel cloud con i giochi salvati di Google Play. Salva scrive i dati
 * ricevuti come intestazione, poi una riga per ogni progresso tenuto nelle PlayerPrefs (crediti,
 * sfide, record, sfondi e potenziamenti comprati, bonus); MostraUI fa scegliere un salvataggio al
 * giocatore e rimette quei progressi nelle PlayerPrefs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

public class SistemaSalvataggi {

	private static SistemaSalvataggi _instance = null;

	public static SistemaSalvataggi Instance {
		get {
			if (_instance == null) {
				_instance = new SistemaSalvataggi();
			}
			return _instance;
		}
	}

	const string nomeFile = "Progressi9x9";

	/// <summary>
	/// Saved with GetInt and restored with SetInt. Interi adds Sfida1 to Sfida65 and Sfondo0 to
	/// Sfondo11 to these 19, for 96 keys in all.
	/// </summary>
	static readonly string[] interi = {
		"Crediti", "PartiteGiocate", "BestScore", "BestScoreATempo", "BestTotale", "UltimaPartita", "UltimaPartitaATempo",
		"LimiteMoltiplicatore", "SfondoNO", "Bonus4x", "BonusMagnete", "BonusTarget", "BonusDito", "BonusBox", "BonusGun",
		"BonusPerCaso", "BonusRisMeta", "BonusRisTutta", "BonusRaddoppia"
	};
	static readonly string[] decimali = { "BestPuntiSecondoATempo", "DurataMoltiplicatore" };
	static readonly string[] stringhe = { "SalvataggioPuntiStringa", "SalvataggioPuntiStringaInf" };

	static IEnumerable<string> Interi () {
		foreach (string chiave in interi) {
			yield return chiave;
		}
		for (int i = 1; i < 66; i++) {
			yield return "Sfida" + i;
		}
		for (int i = 0; i < 12; i++) {
			yield return "Sfondo" + i;
		}
	}

	ISavedGameClient Client {
		get { return PlayGamesPlatform.Instance.SavedGame; }
	}

	public void Salva (byte[] intestazione) {
		// Starts with a newline so that the text begins right after the header bytes. Carica skips
		// everything before the first newline.
		StringBuilder progressi = new StringBuilder("\n");
		foreach (string chiave in Interi()) {
			progressi.Append(chiave + "=" + PlayerPrefs.GetInt(chiave) + "\n");
		}
		foreach (string chiave in decimali) {
			// R with the invariant culture round-trips the float, e.g. 0.75 written as "0.75",
			// which Carica parses back with the same culture.
			progressi.Append(chiave + "=" + PlayerPrefs.GetFloat(chiave).ToString("R", CultureInfo.InvariantCulture) + "\n");
		}
		foreach (string chiave in stringhe) {
			progressi.Append(chiave + "=" + PlayerPrefs.GetString(chiave) + "\n");
		}
		List<byte> dati = new List<byte>(intestazione);
		dati.AddRange(Encoding.UTF8.GetBytes(progressi.ToString()));
		// Opens Progressi9x9 and settles conflicts by longest playtime. The data is committed only
		// if the open succeeds.
		Client.OpenWithAutomaticConflictResolution(nomeFile, DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime,
			(SavedGameRequestStatus stato, ISavedGameMetadata salvataggio) => {
				if (stato != SavedGameRequestStatus.Success) {
					Debug.Log("Salvataggio non aperto: " + stato);
					return;
				}
				// The description carries the local time of the save.
				SavedGameMetadataUpdate descrizione = new SavedGameMetadataUpdate.Builder().WithUpdatedDescription("9x9 " + DateTime.Now).Build();
				Client.CommitUpdate(salvataggio, descrizione, dati.ToArray(), (SavedGameRequestStatus esito, ISavedGameMetadata m) => {
					Debug.Log("Salvataggio: " + esito);
				});
			});
	}

	public void MostraUI () {
		// Shows at most 4 saves with no create or delete option. Cancelling, or any other status,
		// does nothing.
		Client.ShowSelectSavedGameUI("Salvataggi", 4, false, false, (SelectUIStatus stato, ISavedGameMetadata scelto) => {
			if (stato != SelectUIStatus.SavedGameSelected) {
				return;
			}
			// Reads from the network only, skipping the cache that saving allows.
			Client.OpenWithAutomaticConflictResolution(scelto.Filename, DataSource.ReadNetworkOnly, ConflictResolutionStrategy.UseLongestPlaytime,
				(SavedGameRequestStatus aperto, ISavedGameMetadata salvataggio) => {
					if (aperto == SavedGameRequestStatus.Success) {
						Client.ReadBinaryData(salvataggio, Carica);
					}
				});
		});
	}

	//dopo l'intestazione (fino al primo a capo) una riga chiave=valore per ogni progresso
	void Carica (SavedGameRequestStatus stato, byte[] dati) {
		if (stato != SavedGameRequestStatus.Success) {
			return;
		}
		// Splits on newlines; the first piece is the header and is never parsed.
		string[] righe = Encoding.UTF8.GetString(dati).Split('\n');
		List<string> chiaviIntere = new List<string>(Interi());
		for (int i = 1; i < righe.Length; i++) {
			int uguale = righe[i].IndexOf('=');
			// Pieces without '=' are skipped, including the empty piece after the final newline.
			if (uguale < 0) {
				continue;
			}
			string chiave = righe[i].Substring(0, uguale);
			// Split at the first '=', so a string value may contain '=' but not a newline.
			string valore = righe[i].Substring(uguale + 1);
			// Each key is written with the type of the list it belongs to, and unknown keys are
			// ignored. A non-numeric value for an integer or decimal key throws from Parse and
			// leaves the remaining lines unread.
			if (chiaviIntere.Contains(chiave)) {
				PlayerPrefs.SetInt(chiave, int.Parse(valore));
			}
			if (Array.IndexOf(decimali, chiave) >= 0) {
				PlayerPrefs.SetFloat(chiave, float.Parse(valore, CultureInfo.InvariantCulture));
			}
			if (Array.IndexOf(stringhe, chiave) >= 0) {
				PlayerPrefs.SetString(chiave, valore);
			}
		}
	}
}
