/*
 * Valori della preferenza "Lingua": i file controllano 1 per l'italiano e 2 per l'inglese.
 */
public enum LANGUAGE {
	ITALIAN = 1,
	ENGLISH = 2,
	SPANISH = 3,
	FRENCH = 4,
	GERMAN = 5
}
