/*
 * Computes a rating once in Start by adding to voto's inspector value from saved statistics, then
 * writes it to the text mesh every frame. Banded checks add 1 in a middle range and 2 at or above
 * the top. For example, 45 games, 6 of challenges 1 to 20 done and a BestTotale of 600000, with
 * the other stats at zero, add 2 + 1 + 2 + 1 = 6.
 */
using UnityEngine;

public class TestoUgualeAVoto : MonoBehaviour {
	public int voto;
	int completate;

	void Start () {
		if (PlayerPrefs.GetInt("PartiteGiocate") > 10 && PlayerPrefs.GetInt("PartiteGiocate") < 40) {
			voto ++;
		}else if(PlayerPrefs.GetInt("PartiteGiocate") >= 40){
			voto += 2;
		}

		for (int i = 1; i < 21; i++) {
			if (PlayerPrefs.GetInt("Sfida" + i) == 2) {
				completate ++;
			}
		}

		if (completate > 4 && completate < 14) {
			voto ++; 
		}else if(completate >= 14){
			voto += 2;
		}

		if (PlayerPrefs.GetInt ("BestTotale") > 500 && PlayerPrefs.GetInt ("BestTotale") < 20000) {
			voto ++;
		}else if(PlayerPrefs.GetInt ("BestTotale") >= 20000){
			voto += 2;
		}

		if (PlayerPrefs.GetFloat ("BestPuntiSecondoATempo") > 3 && PlayerPrefs.GetFloat ("BestPuntiSecondoATempo") < 100) {
			voto ++;
		}else if(PlayerPrefs.GetFloat ("BestPuntiSecondoATempo") >= 100){
			voto += 2;
		}

		if (PlayerPrefs.GetInt ("BestScore") > 1000) {
			voto++;
		}

		if (PlayerPrefs.GetInt ("BestTotale") > 500000) {
			voto++;
		}
	}

	void Update () {
		gameObject.GetComponent<TextMesh> ().text = voto.ToString();
	}
}
