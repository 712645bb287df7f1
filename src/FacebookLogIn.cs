/*
 * Le chiamate a Facebook del gioco: la classifica degli amici, l'invio del punteggio, la
 * condivisione e l'invito. Viene anche creata con new, quindi nessun metodo usa Awake o Start.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook;

public class FacebookLogIn : MonoBehaviour {

	//modello di una riga della classifica (figli FriendName e FriendScore) e contenitore delle righe
	public GameObject ScoreEntryPanel;
	public GameObject ScoreScrollList;

	public void QueryScores () {
		// The response goes to MostraPunteggi, and nothing is shown until the request answers.
		FB.API("/app/scores?fields=score,user.limit(30)", HttpMethod.GET, MostraPunteggi);
	}

	void MostraPunteggi (FBResult result) {
		// An empty or malformed response yields an empty list, so no rows are created.
		List<object> punteggi = Util.DeserializeScores(result.Text);
		for (int i = 0; i < punteggi.Count; i++) {
			// Each entry must carry a user dictionary with a name, plus a score. A missing key
			// throws from the indexer and stops the remaining rows.
			Dictionary<string, object> voce = (Dictionary<string, object>)punteggi[i];
			Dictionary<string, object> utente = (Dictionary<string, object>)voce["user"];
			GameObject riga = Instantiate(ScoreEntryPanel);
			riga.transform.parent = ScoreScrollList.transform;
			// Rows stack one unit apart below the template: entry 0 sits on it, and entry 2 sits
			// two units lower.
			riga.transform.position = ScoreEntryPanel.transform.position - new Vector3(0, i, 0);
			riga.transform.FindChild("FriendName").GetComponent<TextMesh>().text = utente["name"].ToString();
			riga.transform.FindChild("FriendScore").GetComponent<TextMesh>().text = voce["score"].ToString();
			// Clones are activated here, so the template itself can stay inactive.
			riga.SetActive(true);
		}
	}

	public void SetScore (int punteggio) {
		Dictionary<string, string> dati = new Dictionary<string, string>();
		dati.Add("score", punteggio.ToString());
		// The result is only logged.
		FB.API("/me/scores", HttpMethod.POST, delegate (FBResult result) {
			Debug.Log("Punteggio inviato: " + result.Text);
		}, dati);
	}

	public void ShareWithFriends () {
		// Italian text is used only for ITALIAN. Every other value, including a missing
		// preference, gets English.
		if (PlayerPrefs.GetInt("Lingua") == (int)LANGUAGE.ITALIAN) {
			// The link carries the user id when logged in, and guest otherwise.
			FB.Feed(string.Empty, "http://apps.facebook.com/" + FB.AppId + "/?challenge_brag=" + (FB.IsLoggedIn ? FB.UserId : "guest"),
				"Gioca anche tu a 9x9!", "Qualcuno riuscirà a battermi?", string.Empty, "http://imageshack.com/a/img661/5083/nTIwtq.png",
				string.Empty, string.Empty, string.Empty, string.Empty, null, null);
		} else {
			FB.Feed(string.Empty, "http://apps.facebook.com/" + FB.AppId + "/?challenge_brag=" + (FB.IsLoggedIn ? FB.UserId : "guest"),
				"Play with 9x9!", "Will someone be able to beat me?", string.Empty, "http://imageshack.com/a/img661/5083/nTIwtq.png",
				string.Empty, string.Empty, string.Empty, string.Empty, null, null);
		}
	}

	public void InviteYourFriends () {
		FB.AppRequest("Che gioco fantastico!", null, null, null, null, null, null, null);
	}
}
