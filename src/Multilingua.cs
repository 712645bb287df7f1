/*
 * At start, fills this object's TextMesh with the Inspector string for the language code saved
 * under Lingua, then turns each NEWLINE marker into a real line break.
 */
using UnityEngine;

public class Multilingua : MonoBehaviour {
	[Multiline]
	public string italiano;
	[Multiline]
	public string inglese;
	[Multiline]
	public string spagnolo;
	[Multiline]
	public string tedesco;
	[Multiline]
	public string francese;
	private TextMesh questo;
	public void Start()
	{
		questo = GetComponent<TextMesh>();
		// The checks are independent. A code that matches none of the LANGUAGE values leaves the
		// editor text in place, and the NEWLINE replacement still runs on it.
		if(PlayerPrefs.GetInt("Lingua") == (int)LANGUAGE.ITALIAN )
		{
			questo.text=italiano;
		}
		if(PlayerPrefs.GetInt("Lingua") == (int)LANGUAGE.ENGLISH )
		{
			questo.text=inglese;
		}
		if(PlayerPrefs.GetInt("Lingua") == (int)LANGUAGE.SPANISH )
		{
			questo.text=spagnolo;
		}
		if(PlayerPrefs.GetInt("Lingua") == (int)LANGUAGE.FRENCH )
		{
			questo.text=francese;
		}
		if(PlayerPrefs.GetInt("Lingua") == (int)LANGUAGE.GERMAN )
		{
			questo.text=tedesco;
		}

		GetComponent<TextMesh>().text = GetComponent<TextMesh>().text.Replace("NEWLINE", "\n");
	}
}
