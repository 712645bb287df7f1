/*
 * Keeps this object over a same-named child of the grid, found at Start when copia is unset. It
 * hides itself once that copy is tagged Preso, or Possibile while griglia's primo and
 * collidersBase are both false.
 */
using UnityEngine;

public class disattivatiSeCopiaPresa : MonoBehaviour {
	public GameObject copia;
	public GrigliaDiGioco griglia;
    bool fatto;
	// Use this for initialization
	void Start ()
	{

		if (copia == null)
		{

			foreach (Transform figlio in griglia.gameObject.transform)
			{
				// If several children share the name, the last one wins; if none match, copia
				// stays null.
				if (figlio.name == gameObject.name)
				{

					copia = figlio.gameObject;
				}
			}


		}
	}
	
	// Update is called once per frame
	void Update () {
		if (GetComponent<Renderer>().enabled)
		{
			copia.GetComponent<SpriteRenderer>().sprite = griglia.spriteBase;
		}
		transform.position = new Vector3(copia.transform.position.x,copia.transform.position.y,transform.position.z);


        if (!fatto)
        {
            if (copia.tag == "Preso" || (copia.tag == "Possibile" && !griglia.primo && !griglia.collidersBase))
            {
                GetComponent<Renderer>().enabled = false;

                if (copia.tag == "Possibile")
                {
                    tag = "Possibile";
                }
                else
                {
                    tag = "Preso";
                    // Only the Preso case sets fatto, so a Possibile tile is checked again every
                    // frame.
                    fatto = true;
                }
            }
            else
            {
                GetComponent<Renderer>().enabled = true;
                tag = "Preso";
            }
        }
	}
}
