/*
 * Keeps a running total of focused time in "TempoDiGiocoComplessivo" and survives scene loads.
 * Each focus gain subtracts the time since startup, and each focus loss, or a quit while focused,
 * adds it, so each focused span adds its length: gaining focus at 2 s and losing it at 50 s adds
 * 48.
 */
using UnityEngine;

public class TempoDiGioco : MonoBehaviour {

	void Start () {
		DontDestroyOnLoad (gameObject);
	}

	//perso il fuoco, il tempo fino a lì è già stato aggiunto
	bool senzaFuoco;

	void OnApplicationQuit(){
		if (!senzaFuoco)
			PlayerPrefs.SetFloat ("TempoDiGiocoComplessivo", (PlayerPrefs.GetFloat ("TempoDiGiocoComplessivo") + Time.realtimeSinceStartup));
	}

	void OnApplicationFocus(bool focusStatus) {
		senzaFuoco = !focusStatus;
		if(focusStatus) {
			PlayerPrefs.SetFloat ("TempoDiGiocoComplessivo", (PlayerPrefs.GetFloat ("TempoDiGiocoComplessivo") - Time.realtimeSinceStartup));
		}else{
			PlayerPrefs.SetFloat ("TempoDiGiocoComplessivo", (PlayerPrefs.GetFloat ("TempoDiGiocoComplessivo") + Time.realtimeSinceStartup));
		}
	}
}
