using UnityEngine;

public class TempoDiGioco : MonoBehaviour {

	void Start () {
		DontDestroyOnLoad (gameObject);
	}

	void OnApplicationQuit(){
		PlayerPrefs.SetFloat ("TempoDiGiocoComplessivo", (PlayerPrefs.GetFloat ("TempoDiGiocoComplessivo") + Time.realtimeSinceStartup));
	}

	void OnApplicationFocus(bool focusStatus) {
		if(focusStatus) {
			PlayerPrefs.SetFloat ("TempoDiGiocoComplessivo", (PlayerPrefs.GetFloat ("TempoDiGiocoComplessivo") - Time.realtimeSinceStartup));
		}else{
			PlayerPrefs.SetFloat ("TempoDiGiocoComplessivo", (PlayerPrefs.GetFloat ("TempoDiGiocoComplessivo") + Time.realtimeSinceStartup));
		}
	}
}
