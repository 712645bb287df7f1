/*
 * Moves a highlight along this object's children. Every 0.8 seconds numeroCasella advances by one
 * and wraps to 0, and each frame the chosen child's sprite eases toward finale while the others
 * ease toward iniziale.
 */
using UnityEngine;

public class ScegliCasella : MonoBehaviour 
{
	public int numeroCasella;
	public Color iniziale;
	public Color finale;
	public bool spegni;
	float timer = 0.8f;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		timer -= Time.deltaTime;

		if(timer < 0)
		{
			numeroCasella++;

			// With 5 children, index 4 advances to 5, which exceeds 4, so it wraps to 0.
			if(numeroCasella > transform.childCount-1)
			{
				numeroCasella = 0;
			}

			timer = 0.8f;
		}

		for(int i = 0; i <transform.childCount; i++)
		{
			// When spegni is set, no child matches, so every child fades toward iniziale.
			if(i == numeroCasella && !spegni)
			{
				transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().color = Color.Lerp(transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().color,finale,Time.deltaTime*4); 
			}
			else
			{
				// Fading back uses rate 7.5 against 4 for lighting up, so an unlit cell settles
				// faster than the next one brightens.
				transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().color = Color.Lerp(transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().color,iniziale,Time.deltaTime*7.5f); 
			}
		}
	}
}
