/*
 * When the AppenaAvviato preference is 1, this cancels the start delay of every LerpIniziale
 * object, sets the camera background straight to the saved theme colour and stops the camera's
 * colour fade, so the menu appears at once.
 */
using UnityEngine;

public class AppenaAvviato : MonoBehaviour {

    GameObject[] tutto;

    public void Awake()
    {
        if (PlayerPrefs.GetInt("AppenaAvviato") == 1)
        {
            tutto = GameObject.FindObjectsOfType<GameObject>();
            for (int i = 0; i < tutto.Length; i++)
            {
                if (tutto[i].GetComponent<LerpIniziale>() != null)
                {
                    tutto[i].GetComponent<LerpIniziale>().attesa = 0;
                }
            }

            if (PlayerPrefs.GetString("TemaAttivato") == "Chiaro")
            {
                Camera.main.backgroundColor = Camera.main.GetComponent<TemaScuro>().coloreNormale;
            }
            if (PlayerPrefs.GetString("TemaAttivato") == "Scuro")
            {
                Camera.main.backgroundColor = Camera.main.GetComponent<TemaScuro>().coloreScuro;
            }
            // Disabled so LerpInizialeColoreCamera cannot fade over the colour that was just set.
            Camera.main.GetComponent<LerpInizialeColoreCamera>().enabled = false;
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
