/*
 * Valori della preferenza "Lingua"; i testi del gioco sono in italiano e in inglese.
 */
public enum LANGUAGE {
	ITALIAN = 1,
	ENGLISH = 2,
	SPANISH = 3,
	FRENCH = 4,
	GERMAN = 5
}
