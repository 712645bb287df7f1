/*
 * Cross-fades a TextMesh to new text, fading out, swapping the text at zero alpha, then fading
 * back in. The faded-in alpha comes from alphaFinale rather than being fixed at 1.
 */
using UnityEngine;

public class DissolvenzaTesto2 : MonoBehaviour {
	
	public string tempTesto;
	public float alphaFinale = 255;
	bool aumenta, diminuisci;
	public float velocita;
	float t;
	Color alphauno, alphazero;
	
	void Start () {
		float temp1temp = alphaFinale;
		// Scales alphaFinale by 0.0039215, so the default 255 gives an alpha of about 0.99998 and
		// 128 gives about 0.502.
		temp1temp = temp1temp * 0.0039215f;
		alphauno = new Color (GetComponent<TextMesh> ().color.r, GetComponent<TextMesh> ().color.g, GetComponent<TextMesh> ().color.b, temp1temp);
		alphazero = new Color (GetComponent<TextMesh> ().color.r, GetComponent<TextMesh> ().color.g, GetComponent<TextMesh> ().color.b, 0);
		diminuisci = true;
		if (gameObject.name == "AvvisoRicompensa") {
			if (PlayerPrefs.GetInt("Lingua") == (int)LANGUAGE.ITALIAN) {
				tempTesto = "(solo in modalità infinito-a tempo)";
			} else {
				tempTesto = "(just in unlimited and timed mode)";
			}
		}
	}
	
	void Update () {
		// Fade-out runs only while tempTesto differs from the displayed text, so changing
		// tempTesto triggers a new cross-fade.
		if (tempTesto != GetComponent<TextMesh> ().text && diminuisci == true) {
			GetComponent<TextMesh> ().color = Color.Lerp (alphauno, alphazero, t);
			t += Time.deltaTime * velocita;
			
			if (GetComponent<TextMesh> ().color == alphazero) {
				t = 0;
				diminuisci = false;
				aumenta = true;
				GetComponent<TextMesh> ().text = tempTesto;
			}
		}
		
		if (aumenta == true) {
			GetComponent<TextMesh> ().color = Color.Lerp (alphazero, alphauno, t);
			t += Time.deltaTime * velocita;
			
			// Lerp reaches alphauno exactly once t clamps at 1. t is then reset so the next change
			// starts from zero.
			if (GetComponent<TextMesh> ().color == alphauno) {
				t = 0;
				aumenta = false;
				diminuisci = true;
			}
		}
		
	}
	
}
