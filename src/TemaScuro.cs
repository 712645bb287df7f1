/*
 * Applies one of two colours to this object, coloreScuro when the saved "TemaAttivato" string
 * equals "Scuro" and coloreNormale otherwise. An object with LerpIniziale gets the colour as that
 * component's coloreFinale; without it, a SpriteRenderer or TextMesh is recoloured directly, and a
 * Camera gets it as the coloreFinale of LerpInizialeColoreCamera or, lacking that, as its
 * background colour. Awake is public and guarded by finito, so only the first call does the work
 * and later calls do nothing.
 */
using UnityEngine;

public class TemaScuro : MonoBehaviour {
	public Color coloreNormale;
	public Color coloreScuro;
	private bool finito = false;
	/// <summary>
	/// When set, the lerp starts from the chosen colour with alpha 0, so the object fades in from
	/// transparent to that same hue.
	/// </summary>
	public bool inizialeComeFinaleMenoAlfa;

	public void Awake () {
		if (!finito) {
			if (gameObject.GetComponent<LerpIniziale>() != null) {//significa che è oggetto animato
				if (PlayerPrefs.GetString ("TemaAttivato") == "Scuro") {
					gameObject.GetComponent<LerpIniziale>().coloreFinale = coloreScuro;
					if(inizialeComeFinaleMenoAlfa){
						gameObject.GetComponent<LerpIniziale>().coloreIniziale = new Color(coloreScuro.r,coloreScuro.g,coloreScuro.b,0f);
						// LerpIniziale.Awake is called again after the start colour changes, so
						// its setup runs with the new value.
						gameObject.GetComponent<LerpIniziale>().Awake();
					}
				}else{
					gameObject.GetComponent<LerpIniziale>().coloreFinale = coloreNormale;
					if(inizialeComeFinaleMenoAlfa && inizialeComeFinaleMenoAlfa){
						gameObject.GetComponent<LerpIniziale>().coloreIniziale = new Color(coloreNormale.r,coloreNormale.g,coloreNormale.b,0f);
						gameObject.GetComponent<LerpIniziale>().Awake();
					}
				}
			}else{//se no è statico
				if(gameObject.GetComponent<SpriteRenderer>() != null){
					if (PlayerPrefs.GetString ("TemaAttivato") == "Scuro") {
						gameObject.GetComponent<SpriteRenderer>().color = coloreScuro;
					} else {
						gameObject.GetComponent<SpriteRenderer>().color = coloreNormale;
					}
				}
				// The sprite and text checks are independent, so an object with both components
				// gets both recoloured.
				if(gameObject.GetComponent<TextMesh>() != null){
					if (PlayerPrefs.GetString ("TemaAttivato") == "Scuro") {
						gameObject.GetComponent<TextMesh>().color = coloreScuro;
					} else {
						gameObject.GetComponent<TextMesh>().color = coloreNormale;
					}
				}
				if(gameObject.GetComponent<Camera>() != null){//se è camera
					if(gameObject.GetComponent<LerpInizialeColoreCamera>() != null){
						if (PlayerPrefs.GetString ("TemaAttivato") == "Scuro") {
							gameObject.GetComponent<LerpInizialeColoreCamera>().coloreFinale = coloreScuro;
						} else {
							gameObject.GetComponent<LerpInizialeColoreCamera>().coloreFinale = coloreNormale;
						}
					}else{//se non è animata quindi è statica
						if (PlayerPrefs.GetString ("TemaAttivato") == "Scuro") {
							gameObject.GetComponent<Camera>().backgroundColor = coloreScuro;
						} else {
							gameObject.GetComponent<Camera>().backgroundColor = coloreNormale;
						}
					}
				}
			}
			finito = true;
		}
	}
}
