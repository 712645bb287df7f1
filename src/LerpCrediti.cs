/*
 * Shows the stored credit count on a TextMesh, easing the displayed number toward the saved value
 * each frame so changes roll rather than jump.
 */
using UnityEngine;
using System;

public class LerpCrediti : MonoBehaviour {
	private int tempCrediti;
	private int crediti;
	private TextMesh questo;
	private float temp;

	// Use this for initialization
	void Start () {
		questo= GetComponent<TextMesh>();
		crediti = PlayerPrefs.GetInt("Crediti");

		// tempCrediti is still 0 here, so the display starts at 0 and rolls up to the saved total
		// when the scene opens.
		temp = tempCrediti;
	}
	
	// Update is called once per frame
	void Update () {
		questo.text=tempCrediti.ToString();
		crediti = PlayerPrefs.GetInt("Crediti");
		if(crediti != tempCrediti)
		{
			temp = Mathf.Lerp(temp,crediti,Time.deltaTime*3.5f);
			// temp keeps the fractional progress between frames, and Convert.ToInt32 rounds it to
			// the nearest whole number for display.
			tempCrediti = Convert.ToInt32(temp);
		}
		
	}
}
