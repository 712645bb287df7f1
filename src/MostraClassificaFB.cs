/*
 * On wake, a new FacebookLogIn given this object's panel and scroll list queries the Facebook
 * scores. GestisciLerp.Awake is called both then and again every frame.
 */
using UnityEngine;

public class MostraClassificaFB : MonoBehaviour {

	public GameObject ScoreEntryPanel;
	public GameObject ScoreScrollList;
	// Use this for initialization
	void Awake () {
		new FacebookLogIn(){ScoreEntryPanel=this.ScoreEntryPanel,ScoreScrollList=this.ScoreScrollList}.QueryScores();
		GetComponent<GestisciLerp>().Awake();
		
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<GestisciLerp>().Awake();
	}
}
