/*
 * Valori della preferenza "Aggiornato" letta da NuoveSfide: una chiave mancante (0) vale NON_FATTO,
 * così il segnale delle nuove sfide compare alla prima installazione.
 */
public enum ENUM_AVANZAMENTO {
	NON_FATTO = 0,
	AVANZATO = 1,
	AVANZATO_PRIMA_ACCENSIONE = 2
}
