using UnityEngine;

public class TestoComeNOgg : MonoBehaviour {
	public string nomeOggetto;
	public string prima;//settare  testo a prima :)
	public string dopo;//settare  testo a dopo :(
	private TextMesh questo;

	void Awake () {
		questo = GetComponent<TextMesh>();
	}

	void Update () {
		questo.text = prima + PlayerPrefs.GetInt (nomeOggetto) + dopo;
	}
}
