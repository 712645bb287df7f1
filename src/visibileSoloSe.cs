/*
 * Shows this object's text only while the watched TextMesh text is longer than seven characters
 * and starts with aumen or incre. It shows text when the Lingua preference is 1 and testEng
 * otherwise.
 */
using UnityEngine;

public class visibileSoloSe : MonoBehaviour {
	
	public TextMesh testo;
	public string text;
    public string testEng;
	void Start () {
		
	}
	
	void Update () 
	{
		
		if (testo.text.Length>7){
			if (testo.text.Substring(0,5) == "aumen" || testo.text.Substring(0,5)=="incre" )
			{
                if (PlayerPrefs.GetInt("Lingua") == (int)LANGUAGE.ITALIAN)
                {
                    GetComponent<TextMesh>().text = text;
                }
                else {
                    GetComponent<TextMesh>().text = testEng;
                }
			}
			else
			{
				GetComponent<TextMesh>().text = "";
			}
		}
		else
		{
			GetComponent<TextMesh>().text = "";
		}
	}
}
