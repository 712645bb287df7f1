/*
 * Gestisce la stanza della partita online di Google Play Games: è il listener della stanza, manda
 * i messaggi del giocatore a tutti e decodifica quelli dell'avversario nelle variabili e nelle
 * PlayerPrefs lette dalle schermate online. Una sola istanza, creata al primo uso come EffettoTouch.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;

public class MultiplayerController : RealTimeMultiplayerListener {

	private static MultiplayerController _instance = null;

	/// <summary>
	/// Created on first access and then reused through the static field.
	/// </summary>
	public static MultiplayerController Instance {
		get {
			if (_instance == null) {
				_instance = new MultiplayerController();
			}
			return _instance;
		}
	}

	const byte versioneProtocollo = 1;

	public bool avversarioInGioco;
	public bool avversarioPronto;
	public bool uscito;
	public bool invito;
	public bool invitato;
	public string stato = string.Empty;
	public MPLobbyListener lobbyListener;
	public MPUpdateListener updateListener;

	//ultimo punteggio arrivato dall'avversario, salvato a fine turno
	int puntiAvversario;

	public void AvviaPartitaVeloce () {
		// Asks for exactly one opponent (minimum and maximum 1), variant 0, with this object as
		// the room listener.
		PlayGamesPlatform.Instance.RealTime.CreateQuickGame(1, 1, 0, this);
	}

	public void ShowMPStatus (string messaggio) {
		stato = messaggio;
		if (lobbyListener != null) {
			lobbyListener.SetLobbyStatusMessage(messaggio);
		}
	}

	public string GetMyParticipantId () {
		return PlayGamesPlatform.Instance.RealTime.GetSelf().ParticipantId;
	}

	public List<Participant> GetAllPlayers () {
		return PlayGamesPlatform.Instance.RealTime.GetConnectedParticipants();
	}

	public void MandaPronto () {
		Manda(true, MessageType.PRONTO);
	}

	public void InGioco (bool inGioco) {
		Manda(true, MessageType.IN_GIOCO, BitConverter.GetBytes(inGioco));
	}

	/// <summary>
	/// Payload after the two-byte header: the int32 points in bytes 2–5 and the bool in byte 6, the
	/// offsets OnRealTimeMessageReceived reads. It is sent unreliably, unlike PRONTO and IN_GIOCO.
	/// </summary>
	public void SendMyUpdate (int punti, bool perso) {
		List<byte> dati = new List<byte>(BitConverter.GetBytes(punti));
		dati.AddRange(BitConverter.GetBytes(perso));
		Manda(false, MessageType.AGGIORNAMENTO, dati.ToArray());
	}

	/// <summary>
	/// Prepends version and type. With no data, as for PRONTO, the message is just those two bytes.
	/// </summary>
	void Manda (bool affidabile, MessageType tipo, params byte[] dati) {
		List<byte> messaggio = new List<byte>(2 + dati.Length);
		messaggio.Add(versioneProtocollo);
		messaggio.Add((byte)tipo);
		messaggio.AddRange(dati);
		PlayGamesPlatform.Instance.RealTime.SendMessageToAll(affidabile, messaggio.ToArray());
	}

	public void OnRoomSetupProgress (float percent) {
	}

	//stanza pronta: comincia una nuova sfida di tre partite
	public void OnRoomConnected (bool success) {
		if (!success) {
			return;
		}
		// Clears the opponent flags and the three-game tally before the online screen loads:
		// NumeroPartitaOnline goes back to 0 and all six score slots to "-".
		avversarioInGioco = false;
		avversarioPronto = false;
		uscito = false;
		PlayerPrefs.SetInt("NumeroPartitaOnline", 0);
		PlayerPrefs.SetString("PartitaOnlineMio1", "-");
		PlayerPrefs.SetString("PartitaOnlineMio2", "-");
		PlayerPrefs.SetString("PartitaOnlineMio3", "-");
		PlayerPrefs.SetString("PartitaOnlineSuo1", "-");
		PlayerPrefs.SetString("PartitaOnlineSuo2", "-");
		PlayerPrefs.SetString("PartitaOnlineSuo3", "-");
		Application.LoadLevel("SchermataOnline");
	}

	public void OnLeftRoom () {
	}

	public void OnParticipantLeft (Participant participant) {
		// A participant leaving and a peer disconnecting both set uscito. Only a new successful
		// room connection clears it.
		uscito = true;
	}

	public void OnPeersConnected (string[] participantIds) {
	}

	public void OnPeersDisconnected (string[] participantIds) {
		uscito = true;
	}

	public void OnRealTimeMessageReceived (bool isReliable, string senderId, byte[] data) {
		// Messages without a type byte are dropped.
		if (data.Length < 2) {
			return;
		}
		//l'avversario torna alla schermata della rivincita
		if (data[0] == (byte)MessageType.RIAVVIA) {
			// RIAVVIA is tested before the version because it travels in byte 0. Its enum value
			// differs from the version 1, so the two checks do not overlap.
			avversarioPronto = false;
			avversarioInGioco = false;
			return;
		}
		if (data[0] != versioneProtocollo) {
			return;
		}
		switch ((MessageType)data[1]) {
		case MessageType.NOME:
			// The name is every byte after the header, read as ASCII.
			PlayerPrefs.SetString("NomeAvversario", Encoding.ASCII.GetString(data, 2, data.Length - 2));
			break;
		case MessageType.PRONTO:
			avversarioPronto = true;
			break;
		case MessageType.IN_GIOCO:
			avversarioInGioco = BitConverter.ToBoolean(data, 2);
			break;
		case MessageType.AGGIORNAMENTO:
			// Kept so that a later FINE_PARTITA can store it.
			puntiAvversario = BitConverter.ToInt32(data, 2);
			if (updateListener != null) {
				updateListener.UpdateReceived(senderId, puntiAvversario, BitConverter.ToBoolean(data, 6));
			}
			break;
		case MessageType.FINE_PARTITA:
			// Stores the last received score under the current game number, e.g.
			// NumeroPartitaOnline 2 writes PartitaOnlineSuo2. N0 formats with group separators and
			// no decimals in the current culture.
			PlayerPrefs.SetString("PartitaOnlineSuo" + PlayerPrefs.GetInt("NumeroPartitaOnline"), puntiAvversario.ToString("N0"));
			avversarioInGioco = false;
			break;
		}
	}
}
