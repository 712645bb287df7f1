 
/*
 * Waits for a tap while the prompt text is nearly opaque, then calls Scambia on every LerpIniziale
 * found at Start. After a countdown it loads either the tutorial prompt, after setting
 * AppenaAvviato and reporting an achievement, or the main menu when uso2 is set.
 */
using UnityEngine;

using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class VaiAlMenu : MonoBehaviour {
    public GameObject toccax;
    public GameObject[] tutto;
    /// <summary>
    /// Set by the first accepted tap so that Scambia runs only once and the countdown starts.
    /// </summary>
    bool schiacciato = false;
    public float attesa = 0.9f;
    public bool uso2 = false;
	// Use this for initialization
	void Start () {

        tutto = FindObjectsOfType<GameObject>();
    }
	
	// Update is called once per frame
	void Update () {


        if (toccax.GetComponent<TextMesh>().color.a > 0.8f && Input.GetMouseButtonDown(0) && !schiacciato)
        {
            schiacciato = true;
            for (int i = 0; i < tutto.Length; i++)
            {
                if (tutto[i].GetComponent<LerpIniziale>() != null)
                {
                    tutto[i].GetComponent<LerpIniziale>().Scambia();
                }

            }
        }


        if (schiacciato)
        {


            attesa = attesa - Time.deltaTime;
        }

        // With the default 0.9, the scene loads about 0.9 seconds after the tap.
        if (attesa<0)
        {


            if (!uso2)
            {
                PlayerPrefs.SetInt("AppenaAvviato", 1);
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100.0, (bool success) =>
                {
                });
                Application.LoadLevel("TutorialChiedi");
            }
            else
            {
                Application.LoadLevel("MenuIniziale");
            }

        }
    }
}
