/*
 * Counts left clicks whose raycast hits this object, and once more than 20 have landed writes 2 to
 * the 46 PlayerPrefs keys Sfida0 to Sfida45 and sets Crediti to 1000000.
 */
using UnityEngine;

public class SbloccaTutteLeSfide : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			if(Physics.Raycast(r,out hit))
			{
				if(hit.collider.gameObject == gameObject)
				{
					volte++;
				}
			}
		}

		if(volte > 20)
		{
			for (int i = 0; i < 46; i++) 
			{
				PlayerPrefs.SetInt("Sfida" + i.ToString(),2);
			}
			// Resetting the count means another 21 hits on this object are needed before the keys
			// are written again.
			volte = 0;
			PlayerPrefs.SetInt("Crediti",1000000);
		}
	}

	int volte;
}
