/*
 * Deals a random run of 3 to 9 cards in Start. For each slot it picks one of six card templates,
 * adds one to that card's PlayerPrefs counter, clones the template and sets the clone's
 * LerpIniziale target, start point and wait from the slot index. Slots 0 to 4 form one row, and
 * slots 5 onward form a second row shifted by aumentoIpsilon. GestisciLerp's Awake is re-run after
 * each slot, and the six templates are deactivated only once all clones exist.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class FaiScendereSchede : MonoBehaviour
{
	/// <summary>
	/// Tallies of cards dealt per type in this Start; the lasting totals are kept in PlayerPrefs.
	/// </summary>
	int bo4x = 0;
	int boMa = 0;
	int boTa = 0;
	int boDi = 0;
	int boBo = 0;
	int boGu = 0;
	public GameObject scheda4x;
	public GameObject schedaMagnete;
	public GameObject schedaTarget;
	public GameObject schedaBox;
	public GameObject schedaDito;
	public GameObject schedaGun;
	/// <summary>
	/// Horizontal step between neighbouring slots in a row.
	/// </summary>
	public float aumentoY;
	/// <summary>
	/// Vertical offset added to every slot from index 5 on.
	/// </summary>
	public float aumentoIpsilon;
	/// <summary>
	/// Base wait; slot i gets this value times (i + 1).
	/// </summary>
	public float attesa;
	/// <summary>
	/// Stays 0 for slots 0 to 4, so the first row keeps the template's y.
	/// </summary>
	float aumentoYY;
	/// <summary>
	/// Working copy of aumentoY that each card multiplies and then resets.
	/// </summary>
	float copiaAumento;
	float copiaAttesa;
	GameObject[] schede;
	/// <summary>
	/// Set true at the first slot of the second row; being public, its Inspector value also decides
	/// whether that reset runs.
	/// </summary>
	public bool abbassato;
	// Use this for initialization
	void Start ()
	{
		copiaAumento = aumentoY;
		copiaAttesa = attesa;
		// With int bounds Random.Range excludes the maximum, so num is 3 to 9.
		int num = UnityEngine.Random.Range (3, 10);
		schede = new GameObject[num];
		for (int i = 0; i < num; i++) {
			if (i > 4) {
				aumentoYY = aumentoIpsilon;
			}
			// Restored before scaling, so delays grow linearly: with attesa 0.2, slot 0 waits 0.2
			// and slot 3 waits 0.8.
			attesa = copiaAttesa;
			attesa *= i + 1;
			int ran = UnityEngine.Random.Range (0, 6);
			if (ran == 0) {																//  BONUS X4
				// X offset is aumentoY times i in the first row and times (i - 5) in the second;
				// with aumentoY 1.5, slot 3 moves by 4.5 and slot 6 by 1.5.
				if (i > 0) {
					if (i < 5) {
						copiaAumento *= i;
					} else {
						if (!abbassato) {
							abbassato = true;
							copiaAumento = aumentoY;
						}
						copiaAumento *= i - 5;
					}
				} else {
					// Slot 0 sits at the template's own x.
					copiaAumento *= 0;
				}
				bo4x++;
				// GetInt yields 0 for a missing key, so the first card of a type sets the count to
				// 1.
				PlayerPrefs.SetInt("Bonus4x",PlayerPrefs.GetInt("Bonus4x")+1);
				schede [i] = Instantiate (scheda4x) as GameObject;
				// Offsets are added to the posFinale copied from the template, and z is -i so
				// every card gets its own depth.
				schede [i].GetComponent<LerpIniziale> ().posFinale = new Vector3 (schede [i].GetComponent<LerpIniziale> ().posFinale.x + copiaAumento, schede [i].GetComponent<LerpIniziale> ().posFinale.y + aumentoYY, -i);
				// Start point shares the target's y but sits at x -4.5; the clone is placed there
				// too.
				schede [i].GetComponent<LerpIniziale> ().posIniziale = new Vector3 (-4.5f, schede [i].GetComponent<LerpIniziale> ().posFinale.y, -i);
				schede [i].transform.position = new Vector3 (-4.5f, schede [i].GetComponent<LerpIniziale> ().posFinale.y, -i);
				schede [i].GetComponent<LerpIniziale> ().attesa = attesa;
				schede [i].GetComponent<LerpIniziale> ().evita = false;
				copiaAumento = aumentoY;
			}
			// Branches for ran 1 to 5 repeat the placement above with their own template and
			// PlayerPrefs key; ran holds one value, so exactly one branch runs per slot.
			if (ran == 1) {																//  BONUS MAGNETE
				if (i > 0) {
					if (i < 5) {
						copiaAumento *= i;
					} else {
						if (!abbassato) {
							abbassato = true;
							copiaAumento = aumentoY;
						}
						copiaAumento *= i - 5;
					}
				} else {
					copiaAumento *= 0;
				}
				boMa++;
				PlayerPrefs.SetInt("BonusMagnete",PlayerPrefs.GetInt("BonusMagnete")+1);
				schede [i] = Instantiate (schedaMagnete) as GameObject;
				schede [i].GetComponent<LerpIniziale> ().posFinale = new Vector3 (schede [i].GetComponent<LerpIniziale> ().posFinale.x + copiaAumento, schede [i].GetComponent<LerpIniziale> ().posFinale.y + aumentoYY, -i);
				schede [i].GetComponent<LerpIniziale> ().attesa = attesa;
				schede [i].GetComponent<LerpIniziale> ().posIniziale = new Vector3 (-4.5f, schede [i].GetComponent<LerpIniziale> ().posFinale.y, -i);
				schede [i].transform.position = new Vector3 (-4.5f, schede [i].GetComponent<LerpIniziale> ().posFinale.y, -i);
				schede [i].GetComponent<LerpIniziale> ().evita = false;
				copiaAumento = aumentoY;
			}
			if (ran == 2) {																//  BONUS MIGLIORATORE
				if (i > 0) {
					if (i < 5) {
						copiaAumento *= i;
					} else {
						if (!abbassato) {
							abbassato = true;
							copiaAumento = aumentoY;
						}
						copiaAumento *= i - 5;
					}
				} else {
					copiaAumento *= 0;
				}
				boTa++;
				PlayerPrefs.SetInt("BonusTarget",PlayerPrefs.GetInt("BonusTarget")+1);
				schede [i] = Instantiate (schedaTarget) as GameObject;
				schede [i].GetComponent<LerpIniziale> ().posFinale = new Vector3 (schede [i].GetComponent<LerpIniziale> ().posFinale.x + copiaAumento, schede [i].GetComponent<LerpIniziale> ().posFinale.y + aumentoYY, -i);
				// Resetting here, before posIniziale, changes nothing, since posIniziale reads
				// only posFinale.
				copiaAumento = aumentoY;
				schede [i].GetComponent<LerpIniziale> ().posIniziale = new Vector3 (-4.5f, schede [i].GetComponent<LerpIniziale> ().posFinale.y, -i);
				schede [i].transform.position = new Vector3 (-4.5f, schede [i].GetComponent<LerpIniziale> ().posFinale.y, -i);
				schede [i].GetComponent<LerpIniziale> ().evita = false;
				schede [i].GetComponent<LerpIniziale> ().attesa = attesa;
			}
			if (ran == 3) {																//  BONUS CHE TOCCA IL DITO
				if (i > 0) {
					if (i < 5) {
						copiaAumento *= i;
					} else {
						if (!abbassato) {
							abbassato = true;
							copiaAumento = aumentoY;
						}
						copiaAumento *= i - 5;
					}
				} else {
					copiaAumento *= 0;
				}
				schede [i] = Instantiate (schedaDito) as GameObject;
				schede [i].GetComponent<LerpIniziale> ().posFinale = new Vector3 (schede [i].GetComponent<LerpIniziale> ().posFinale.x + copiaAumento, schede [i].GetComponent<LerpIniziale> ().posFinale.y + aumentoYY, -i);
				copiaAumento = aumentoY;
				schede [i].GetComponent<LerpIniziale> ().posIniziale = new Vector3 (-4.5f, schede [i].GetComponent<LerpIniziale> ().posFinale.y, -i);
				schede [i].transform.position = new Vector3 (-4.5f, schede [i].GetComponent<LerpIniziale> ().posFinale.y, -i);
				schede [i].GetComponent<LerpIniziale> ().attesa = attesa;
				schede [i].GetComponent<LerpIniziale> ().evita = false;
				PlayerPrefs.SetInt("BonusDito",PlayerPrefs.GetInt("BonusDito")+1);
				boDi++;
			}
			if (ran == 4) {																//  BONUS BOX
				if (i > 0) {
					if (i < 5) {
						copiaAumento *= i;
					} else {
						if (!abbassato) {
							abbassato = true;
							copiaAumento = aumentoY;
						}
						copiaAumento *= i - 5;
					}
				} else {
					copiaAumento *= 0;
				}
				schede [i] = Instantiate (schedaBox) as GameObject;
				schede [i].GetComponent<LerpIniziale> ().posFinale = new Vector3 (schede [i].GetComponent<LerpIniziale> ().posFinale.x + copiaAumento, schede [i].GetComponent<LerpIniziale> ().posFinale.y + aumentoYY, -i);
				copiaAumento = aumentoY;
				schede [i].GetComponent<LerpIniziale> ().posIniziale = new Vector3 (-4.5f, schede [i].GetComponent<LerpIniziale> ().posFinale.y, -i);
				schede [i].transform.position = new Vector3 (-4.5f, schede [i].GetComponent<LerpIniziale> ().posFinale.y, -i);
				schede [i].GetComponent<LerpIniziale> ().attesa = attesa;
				schede [i].GetComponent<LerpIniziale> ().evita = false;
				boBo++;
				PlayerPrefs.SetInt("BonusBox",PlayerPrefs.GetInt("BonusBox")+1);
			}
			if (ran == 5) {																//  BONUS GUN
				if (i > 0) {
					if (i < 5) {
						copiaAumento *= i;
					} else {
						if (!abbassato) {
							abbassato = true;
							copiaAumento = aumentoY;
						}
						copiaAumento *= i - 5;
					}
				} else {
					copiaAumento *= 0;
				}
				schede [i] = Instantiate (schedaGun) as GameObject;
				schede [i].GetComponent<LerpIniziale> ().posFinale = new Vector3 (schede [i].GetComponent<LerpIniziale> ().posFinale.x + copiaAumento, schede [i].GetComponent<LerpIniziale> ().posFinale.y + aumentoYY, -i);
				copiaAumento = aumentoY;
				schede [i].GetComponent<LerpIniziale> ().posIniziale = new Vector3 (-4.5f, schede [i].GetComponent<LerpIniziale> ().posFinale.y, -i);
				schede [i].transform.position = new Vector3 (-4.5f, schede [i].GetComponent<LerpIniziale> ().posFinale.y, -i);
				schede [i].GetComponent<LerpIniziale> ().attesa = attesa;
				schede [i].GetComponent<LerpIniziale> ().evita = false;
				boGu++;
				PlayerPrefs.SetInt("BonusGun",PlayerPrefs.GetInt("BonusGun")+1);
			}
			// Called once per slot, right after that slot's clone is set up.
			GetComponent<GestisciLerp> ().Awake ();
		}
		// Templates are hidden only after the loop, because Instantiate copies the template's
		// active state and earlier deactivation would produce inactive clones.
		schedaTarget.SetActive(false);
		schedaMagnete.SetActive(false);
		schedaDito.SetActive(false);
		schedaBox.SetActive(false);
		scheda4x.SetActive(false);
		schedaGun.SetActive(false);
	}
}
