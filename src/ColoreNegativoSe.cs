/*
 * Fades a text or sprite toward the inverse of the camera background while the grid's multiplier
 * is above 1, and back to its starting color once it is 1 or lower. Start records the starting
 * RGB, and Update eases toward the current target every frame.
 */
using UnityEngine;

public class ColoreNegativoSe : MonoBehaviour {

	public GrigliaDiGioco griglia;

	TextMesh questo;
	SpriteRenderer questoB;

	Color iniziale;

	public bool spriteB;
	public bool textB;

	// Use this for initialization
	void Start () {

		if (textB == true) {
		
			questo = GetComponent<TextMesh>();

			// The three-argument Color constructor sets alpha to 1, so fading back also restores
			// full opacity; if both flags are set, the sprite's color wins because it is assigned
			// last.
			iniziale = new Color(GetComponent<TextMesh>().color.r, GetComponent<TextMesh>().color.g, GetComponent<TextMesh>().color.b);

		}

		if (spriteB == true) {
			
			questoB = GetComponent<SpriteRenderer>();

			iniziale = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b);

		}

	}
	
	// Update is called once per frame
	void Update () {
	
		if (textB == true) {

			if (griglia.moltiplicatore > 1) {

				// The inverse of background (0.2, 0.4, 0.6) is (0.8, 0.6, 0.4), with the current
				// alpha kept. Lerp by deltaTime*10 covers about 17% of the remaining gap per frame
				// at 60 fps; the return at *4 covers about 7%.
				questo.color = Color.Lerp(questo.color, new Color (1 - Camera.main.backgroundColor.r, 1 - Camera.main.backgroundColor.g, 1 - Camera.main.backgroundColor.b, questo.color.a), Time.deltaTime * 10f);

			} else {

				questo.color = Color.Lerp(questo.color, iniziale, Time.deltaTime * 4f);

			}
			
		}
		
		if (spriteB == true) {

			if (griglia.moltiplicatore > 1) {

				questoB.color = Color.Lerp(questoB.color, new Color (1 - Camera.main.backgroundColor.r, 1 - Camera.main.backgroundColor.g, 1 - Camera.main.backgroundColor.b, questoB.color.a), Time.deltaTime * 10f);

			} else {

				questoB.color = Color.Lerp(questoB.color, iniziale, Time.deltaTime * 4f);

			}
			
		}

	}

}
