using UnityEngine;

public class AbilitaBordo : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("Sfondo0") == 2 || PlayerPrefs.GetInt("Sfondo1") == 2)
		{
			GetComponent<AbilitaBordo>().enabled = false;
			foreach(Transform r in transform)
			{
				r.gameObject.SetActive(false);
			}
		}
		else
		{
			GetComponent<LerpIniziale>().coloreFinale = Color.white;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
