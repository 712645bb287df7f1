/*
 * Sends a Facebook app request whenever the shared raycast helper reports this object as hit. The
 * callback reads the recipient list from the JSON reply, adds credits to the stored total and logs
 * the invite count to Unity Analytics. Once anyone was invited, it records FattoInviti and hides
 * this button.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using Facebook.MiniJSON;
using UnityEngine.Analytics;
using System.Linq;

public class InvitaAmici : MonoBehaviour {


	// Update is called once per frame
	void Update () {
		if(RaycastFunction. Instance.RitornaHit() == gameObject)
		{
			if (PlayerPrefs.GetInt("Lingua")==(int)LANGUAGE.ITALIAN)
				FB.AppRequest ("Che gioco fantastico!",null,null,null,null,null,null,Callback);
			if (PlayerPrefs.GetInt("Lingua")==(int)LANGUAGE.ENGLISH)
				FB.AppRequest ("Che gioco fantastico!",null,null,null,null,null,null,Callback);
		
		}
	}
	private void Callback(FBResult result)
	{
		if (result != null) {
			Dictionary<string,object> list = Json.Deserialize(result.Text) as Dictionary<string,object>;

			IEnumerable<object> riga = ((IEnumerable<object>)list["to"]);
			int size = riga.Count();
			// Awards one credit per two recipients, rounding up. With 5 recipients i takes 1, 3
			// and 5, so 3 credits are added; with 0 recipients none are added.
			for(int i=1; i <= size; i=i+2) {
					PlayerPrefs.SetInt("Crediti",PlayerPrefs.GetInt("Crediti")+1);
			}


			string nomeEvento = "Amici invitati";
			Dictionary<string, object> dict = new Dictionary<string, object>();
			dict.Add("Numero", size);
			Analytics.CustomEvent(nomeEvento, dict);


			if(size > 0)
			{
				PlayerPrefs.SetInt("FattoInviti",1);
				gameObject.SetActive(false);
				PlayerPrefs.SetInt("FattoInviti",1);



			}
			
		}
	}
}
