/*
 * Reports a "Toccato Cash" custom event to Unity Analytics, with one parameter "Boh" set to "+1",
 * on every left click except one whose ray hits an object named Indietro; clicks that hit nothing
 * are reported too.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class Analisi : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit)) 
			{
				if(hit.collider.gameObject.name == "Indietro")
				{}
				else
				{
					string nomeEvento = "Toccato Cash";
				     var params2 = new Dictionary<string, object>();
  
				     params2.Add ("Boh", "+1");
					Analytics.CustomEvent(nomeEvento, params2);
				}
			}
			else
			{
				string nomeEvento = "Toccato Cash";
				var params2 = new Dictionary<string, object>();
				
				params2.Add ("Boh", "+1");
				Analytics.CustomEvent(nomeEvento, params2);
			}
		}
	}
}
