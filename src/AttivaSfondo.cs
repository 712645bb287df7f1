/*
 * Drives the background-choice menu from PlayerPrefs values stored under each tile's object name:
 * 0 hides the tile, 1 makes it selectable and 2 marks the current choice. Every frame it slides
 * the tick toward the chosen tile in both containers and hides locked tiles. A click on a tile
 * whose value is 1 demotes any other 2 to 1 and then promotes the clicked tile. Clicks on
 * SiDinamico or NoDinamico save the SfondoDinamico flag and move quadro under the pressed button.
 */
using UnityEngine;

public class AttivaSfondo : MonoBehaviour {

	public Color coloreAttivo;
	public int numeroSfondi;
	public GameObject sfondi;
	public GameObject sfondi2;
	public GameObject tick;
	public GameObject quadro;
	public float velocitaTick = 20;

	// Use this for initialization
	void Start () {

		// GetInt returns 0 for an unset key, so SfondoNO starts at 1 and the no-background tile is
		// never hidden on first run.
		if (PlayerPrefs.GetInt ("SfondoNO") == 0) {
			PlayerPrefs.SetInt("SfondoNO" , 1);
		}

		// Places quadro's lerp target 0.316 below whichever dynamic-background button matches the
		// saved flag, so quadro starts under the current setting.
		if (PlayerPrefs.GetInt ("SfondoDinamico") == (int)E_SI_NO.SI)
			quadro.GetComponent<LerpIniziale>().posFinale = new Vector3(GameObject.Find("SiDinamico").GetComponent<LerpIniziale>().posFinale.x, GameObject.Find("SiDinamico").GetComponent<LerpIniziale>().posFinale.y - 0.316f, quadro.GetComponent<LerpIniziale>().posFinale.z);
		else
			quadro.GetComponent<LerpIniziale>().posFinale = new Vector3(GameObject.Find("NoDinamico").GetComponent<LerpIniziale>().posFinale.x, GameObject.Find("NoDinamico").GetComponent<LerpIniziale>().posFinale.y - 0.316f, quadro.GetComponent<LerpIniziale>().posFinale.z);
		
	}
	
	// Update is called once per frame
	void Update () {
		// Holding n resets Sfondo0 to Sfondo9 to 0, which hides those tiles on the next pass.
		if (Input.GetKey ("n")) {
			for (int i = 0; i < 10; i ++) 
			PlayerPrefs.SetInt("Sfondo" + (i) , 0);
		}
		foreach (Transform t in sfondi.transform) {
			if (PlayerPrefs.GetInt (t.name) == 2) {
				tick.transform.position = Vector3.Lerp(tick.transform.position, new Vector3(t.position.x, t.position.y, tick.transform.position.z), Time.deltaTime * velocitaTick);
			}
			
			if (PlayerPrefs.GetInt (t.name) == 0) {
				t.gameObject.SetActive (false);
			}
			
		}
		foreach (Transform t in sfondi2.transform) {
			
			if (PlayerPrefs.GetInt (t.name) == 2) {
				tick.transform.position = Vector3.Lerp(tick.transform.position, new Vector3(t.position.x, t.position.y, tick.transform.position.z), Time.deltaTime * velocitaTick);
			}
			
			if (PlayerPrefs.GetInt (t.name) == 0) {
				t.gameObject.SetActive (false);
			}
			
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray_;
			ray_ = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit_;
			
			if (Physics.Raycast(ray_, out hit_))
			{
				if (hit_.collider.gameObject.name == "SiDinamico") {
					quadro.GetComponent<LerpIniziale>().posFinale = new Vector3(hit_.collider.transform.position.x, hit_.collider.transform.position.y - 0.316f, quadro.transform.position.z);
					PlayerPrefs.SetInt("SfondoDinamico" , (int)E_SI_NO.SI);
					quadro.GetComponent<LerpIniziale>().velocita = 24;
				}
				
				if (hit_.collider.gameObject.name == "NoDinamico") {
					quadro.GetComponent<LerpIniziale>().posFinale = new Vector3(hit_.collider.transform.position.x, hit_.collider.transform.position.y - 0.316f, quadro.transform.position.z);
					PlayerPrefs.SetInt("SfondoDinamico" , (int)E_SI_NO.NO);
					quadro.GetComponent<LerpIniziale>().velocita = 24;
				}
				
				if (hit_.collider.gameObject.name.StartsWith("Sfondo") ) {
					if (PlayerPrefs.GetInt (hit_.collider.gameObject.name) == 1) {
						// Demotes Sfondo0 to Sfondo(numeroSfondi-1) and SfondoNO from 2 to 1
						// before the promotion, so those keys hold at most one 2.
						for (int i = 0; i < numeroSfondi; i ++) { 
							if (PlayerPrefs.GetInt("Sfondo" + (i)) == 2)
								PlayerPrefs.SetInt("Sfondo" + (i) , 1);
						}
						if (PlayerPrefs.GetInt("SfondoNO") == 2)
							PlayerPrefs.SetInt("SfondoNO", 1);

						PlayerPrefs.SetInt(hit_.collider.gameObject.name , 2);
					}
				}
			}
		}
	}
}
