/*
 * Turns a click on one of four menu objects into a scene change. A raycast from the main camera
 * picks the object, and its scene name is stored in livello. Every cached LerpIniziale then gets
 * Scambia and the click sound plays, after which Update counts timer down and loads the stored
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ApriImpostazione : MonoBehaviour
{
    public GameObject profilo, personalizza, temi, salvataggi;
    /// <summary>
    /// Snapshot of active objects taken in Start; objects created or activated later never receive
    /// Scambia.
    /// </summary>
    GameObject[] tutto;

    public float timer = 0.5f;

    string livello = string.Empty;
	void Start ()
    {
        tutto = GameObject.FindObjectsOfType<GameObject>();
	}
	
	// Update is called once per frame
	void Update ()
    {
       
        // Once livello holds a scene name further clicks are ignored, so the animations start only
        // once and the choice can't change during the delay.
        if (Input.GetMouseButtonDown(0) && livello == string.Empty)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
          
            // A hit on any collider other than the four buttons leaves livello empty, so nothing
            // starts.
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject == profilo)
                {
                    livello = "Profilo";
                    for (int i = 0; i < tutto.Length; i++)
                    {
                        if (tutto[i].GetComponent<LerpIniziale>() != null)
                        {
                            tutto[i].GetComponent<LerpIniziale>().Scambia();
                        }
                    }
					// Needs an AudioSource on this same object.
					GetComponent<AudioSource> ().Play ();
                }
                if (hit.collider.gameObject == personalizza)
                {
                    livello = "Personalizza";
                    for (int i = 0; i < tutto.Length; i++)
                    {
                        if (tutto[i].GetComponent<LerpIniziale>() != null)
                        {
                            tutto[i].GetComponent<LerpIniziale>().Scambia();
                        }
                    }
					GetComponent<AudioSource> ().Play ();
                }
                if (hit.collider.gameObject == temi)
                {
                    livello = "ScegliTema";
                    for (int i = 0; i < tutto.Length; i++)
                    {
                        if (tutto[i].GetComponent<LerpIniziale>()!=null)
                        {
                            tutto[i].GetComponent<LerpIniziale>().Scambia();
                        }
                    }
					GetComponent<AudioSource> ().Play ();
                }
                if (hit.collider.gameObject == salvataggi)
                {
                    livello = "GestioneSalvataggi";
                    for (int i = 0; i < tutto.Length; i++)
                    {
                        if (tutto[i].GetComponent<LerpIniziale>() != null)
                        {
                            tutto[i].GetComponent<LerpIniziale>().Scambia();
                        }
                    }
					GetComponent<AudioSource> ().Play ();
                }
            }
        }

        if (livello != string.Empty)
        {
            // With the default 0.5 at 60 frames per second, about 30 frames pass before timer
            // drops below zero.
            timer -= Time.deltaTime;
            if (timer < 0)
            {
                // Runs in every frame where timer is below zero until the new scene replaces this
                // one.
                Application.LoadLevel(livello);
            }
        }
    }
}
