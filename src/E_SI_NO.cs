/*
 * Valori delle preferenze sì/no, come "SfondoDinamico" scritta da AttivaSfondo (1 sì, 0 no).
 */
public enum E_SI_NO {
	NO = 0,
	SI = 1
}
