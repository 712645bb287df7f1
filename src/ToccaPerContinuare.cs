/*
 * After a press while this text is nearly opaque, calls Scambia on every LerpIniziale, counts down
 * attesaCambioLivello and then loads livelloDopo. Escape loads "SaltaTut" when noTu is set, and
 * leaving "Tutorial9" reports an achievement at 100 percent.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms.Impl;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using System;
using UnityEngine.SocialPlatforms.GameCenter;

public class ToccaPerContinuare : MonoBehaviour {
	public string livelloDopo;
	public float attesaCambioLivello;
	bool fatto;
	GameObject[] tutto;
	public bool noTu;
	private static Action<bool> kg = null;

	void Start () {
		// The object list is taken once here, so objects created after Start are not reached by
		// Scambia.
		tutto = FindObjectsOfType(typeof(GameObject)) as GameObject[];
		GooglePlayGames.PlayGamesPlatform.Activate();
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(noTu == true){
				Application.LoadLevel("SaltaTut");
			}
		}
		if (Input.GetMouseButton (0)) {
			// A press counts only when alpha is above 0.9, so presses during the fade-in are
			// ignored; fatto limits the Scambia calls to one press.
			if (GetComponent<TextMesh>().color.a > 0.9f  && fatto == false) {
				fatto = true;
				for(int i=0 ; i < tutto.Length ; i++){
					if(tutto[i].GetComponent<LerpIniziale>() != null){
						tutto[i].GetComponent<LerpIniziale>().Scambia();
					}
				}
			}
		}
		if (fatto == true) {
			attesaCambioLivello -= Time.deltaTime;
		}
		if (attesaCambioLivello < 0) {
			if(Application.loadedLevelName == "Tutorial9"){
				Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100.0f, (bool success) => { });
			}
			Application.LoadLevel(livelloDopo);
		}
	}
}
