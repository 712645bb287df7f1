/*
 * Sends three Unity Analytics custom events at start: the system language on every launch, the
 * language again only on the first launch, and the running launch count. PlayerPrefs keeps the
 * first-launch flag and the counter between runs.
 */
using UnityEngine;

using UnityEngine.Analytics;
using System.Collections.Generic;

using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;


public class UnityAnalyticsIntegration : MonoBehaviour {




	// Use this for initialization
	void Start () {

       


        string eventName = "Info Utente";

        Dictionary<string, object> eventData = new Dictionary<string, object>() {

           
            {"Lingua", Application.systemLanguage.ToString() }
         };
        Analytics.CustomEvent(eventName, eventData);


        // GetInt returns 0 for a missing key, so this block runs only on a fresh install, and
        // setting the flag to 1 keeps it from running again.
        if (PlayerPrefs.GetInt("InfoInizialiMandate")==0)
        {
          
            PlayerPrefs.SetInt("InfoInizialiMandate", 1);
            string eventName2 = "Info Utente PRIMO AVVIO";

            Dictionary<string, object> eventData2 = new Dictionary<string, object>() {

           
            {"Lingua", Application.systemLanguage.ToString() }
         };

            Analytics.CustomEvent(eventName2, eventData2);
        }






        // A missing key reads as 0, so the first launch stores and reports 1.
        PlayerPrefs.SetInt("NumeroVolteAvviato", (PlayerPrefs.GetInt("NumeroVolteAvviato") + 1));
    

        string eventName3 = "Quante Volte Avviato";

        Dictionary<string, object> eventData3 = new Dictionary<string, object>() {

            {"Numero", PlayerPrefs.GetInt("NumeroVolteAvviato") }
    
         };
        Analytics.CustomEvent(eventName3, eventData3);



    }
	

}
