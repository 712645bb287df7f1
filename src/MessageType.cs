/*
 * Tipi dei messaggi della partita online. Tutti i messaggi hanno nel primo byte la versione del
 * protocollo (1) e nel secondo il tipo; solo quello di RiavviaPartitaOnline ha il tipo RIAVVIA nel
 * primo byte.
 */
public enum MessageType : byte {
	NOME = (byte)'N',
	FINE_PARTITA = (byte)'A',
	AGGIORNAMENTO = (byte)'U',
	PRONTO = (byte)'P',
	IN_GIOCO = (byte)'G',
	RIAVVIA = (byte)'R'
}
