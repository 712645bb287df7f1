/*
 * Sets haiPerso once a limit is passed: more than 9 points by default, more than 17 moves with
 * parte2, or more than 22 moves with parte3.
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


public class TutorialFinale2 : MonoBehaviour {
	public GrigliaDiGioco griglia;
	public bool parte2;
	public bool parte3;

	void Start () {
	
	}

	void Update () {
		if (!parte2 && !parte3) {
			if(griglia.punti > 9){
				griglia.haiPerso = true;
			}
		}
		if(parte2){
			if(griglia.mosse > 17){
				griglia.haiPerso = true;
			}
		}
		if (parte3) {
			if(griglia.mosse > 22){
				griglia.haiPerso = true;
			}
		}
	}
}
