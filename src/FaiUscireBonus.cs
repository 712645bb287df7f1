/*
 * Grants a random batch of 3 to 10 bonuses once, in Start: each roll picks one of five types, and
 * the per-type tallies are then added to their PlayerPrefs totals.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class FaiUscireBonus : MonoBehaviour
{
	float timerIniziale = 1;
	public float timerOgniRiga = .5f;
	float timerOgniCopia;
	int numScritto;
	int bo4x=0;
	int boMa=0;
	int boTa=0;
	int boDi=0;
	int boBo=0;
	// Use this for initialization
	void Start ()
	{
		timerOgniCopia = timerOgniRiga;
		// Int bounds exclude the maximum, so num is 3 to 10 and Range(0, 5) below gives 0 to 4.
		int num = UnityEngine.Random.Range (3, 11);
		for (int i = 0; i < num; i++) {
			// For example, rolls 0, 0, 3, 4 add 2 to Bonus4x, 1 to BonusDito and 1 to BonusBox;
			// missing keys read as 0.
			int ran = UnityEngine.Random.Range (0, 5);
			if (ran == 0) {                                                     //  BONUS X4
				bo4x++;
			}
			if (ran == 1) {                                                     //  BONUS MAGNETE
				boMa++;
			}
			if (ran == 2) {                                                     //  BONUS MIGLIORATORE
				boTa++;
			}
			if (ran == 3) {                                                     //  BONUS CHE TOCCA IL DITO
				boDi++;
			}
			if (ran == 4) {                                                     //  BONUS BOX
				boBo++;
			}
		}
		//  SALVATAGGIO
		PlayerPrefs.SetInt("Bonus4x",PlayerPrefs.GetInt("Bonus4x")+bo4x);
		PlayerPrefs.SetInt("BonusMagnete",PlayerPrefs.GetInt("BonusMagnete")+boMa);
		PlayerPrefs.SetInt("BonusTarget",PlayerPrefs.GetInt("BonusTarget")+boTa);
		PlayerPrefs.SetInt("BonusDito",PlayerPrefs.GetInt("BonusDito")+boDi);
		PlayerPrefs.SetInt("BonusBox",PlayerPrefs.GetInt("BonusBox")+boBo);
	}
	void Update ()
	{       
	}
}
