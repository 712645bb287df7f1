/*
 * Clones an object and configures a LerpIniziale component on the copy and on each direct child,
 * passing target scale, colour and speed. The original object is not changed, and any code can
 * reach the shared instance.
 */
using UnityEngine;


public class EffettoTouch
{

	//singleton da usare in classi non derivanti da monoBehaviour
	private static EffettoTouch _instance = null;



	/// <summary>
	/// Created on first access, then the same instance is returned to every caller.
	/// </summary>
	public static EffettoTouch Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new EffettoTouch();
			}

			return _instance;
		}
	}


	public void Esci(GameObject oggetto, float coefficienteScala, float velocita)
	{
		GameObject objClonato = GameObject.Instantiate(oggetto);

		// Reuses a component the clone already carries, so none is duplicated.
		if (objClonato.GetComponent<LerpIniziale>() == null)
		{
			objClonato.AddComponent<LerpIniziale>();
		}

		objClonato.GetComponent<LerpIniziale>().colore = true;
		objClonato.GetComponent<LerpIniziale>().posizione = false;
		objClonato.GetComponent<LerpIniziale>().scala = true;
		// Example: localScale (1, 2, 1) with coefficienteScala 1.5 gives scalaFinale (1.5, 3,
		// 1.5).
		objClonato.GetComponent<LerpIniziale>().scalaFinale = new Vector3(objClonato.transform.localScale.x * coefficienteScala, objClonato.transform.localScale.y * coefficienteScala, objClonato.transform.localScale.z * coefficienteScala);

		// Keeps the renderer's RGB but forces alpha to 1. If the clone has both components, the
		// TextMesh check runs second and wins. With neither, coloreIniziale is not set here.
		if (objClonato.GetComponent<SpriteRenderer>() != null)
		{
			objClonato.GetComponent<LerpIniziale>().coloreIniziale = new Color(objClonato.GetComponent<SpriteRenderer>().color.r, objClonato.GetComponent<SpriteRenderer>().color.g, objClonato.GetComponent<SpriteRenderer>().color.b, 1);
		}
		if (objClonato.GetComponent<TextMesh>() != null)
		{
			objClonato.GetComponent<LerpIniziale>().coloreIniziale = new Color(objClonato.GetComponent<TextMesh>().color.r, objClonato.GetComponent<TextMesh>().color.g, objClonato.GetComponent<TextMesh>().color.b, 1);
		}

		objClonato.GetComponent<LerpIniziale>().coloreFinale = new Color(1, 1, 1, 0);
		objClonato.GetComponent<LerpIniziale>().velocita = velocita;
		objClonato.transform.position = objClonato.GetComponent<LerpIniziale>().posFinale;
		objClonato.GetComponent<LerpIniziale>().aumentoVelocita = 5;

		// Iterating a Transform visits only direct children, so grandchildren get no component.
		foreach (Transform child in objClonato.transform)
		{

			if (child.gameObject.GetComponent<LerpIniziale>() == null)
			{
				child.gameObject.AddComponent<LerpIniziale>();
			}

			child.gameObject.GetComponent<LerpIniziale>().colore = true;
			child.transform.position = child.gameObject.GetComponent<LerpIniziale>().posFinale;
			child.gameObject.GetComponent<LerpIniziale>().posizione = false;
			child.gameObject.GetComponent<LerpIniziale>().scala = true;
			// Each child scales from its own localScale, and children are never given a
			// coloreIniziale.
			child.gameObject.GetComponent<LerpIniziale>().scalaFinale = new Vector3(child.transform.localScale.x * coefficienteScala, child.transform.localScale.y * coefficienteScala, child.transform.localScale.z * coefficienteScala);
			child.gameObject.GetComponent<LerpIniziale>().coloreFinale = new Color(1, 1, 1, 0);
			child.gameObject.GetComponent<LerpIniziale>().velocita = velocita;
			child.gameObject.GetComponent<LerpIniziale>().aumentoVelocita = 5;


		}
	}

}
