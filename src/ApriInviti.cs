/*
 * Starts the exit animations when RaycastFunction.Instance.RitornaHit() returns bottone, then
 * loads the invitations shop scene once timer runs out.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ApriInviti : MonoBehaviour
{

    public GameObject bottone;
    public float timer;
    float copiaTimer;
    GameObject[] tutto;
    void Awake ()
    {
        tutto = GameObject.FindObjectsOfType<GameObject>();
        copiaTimer = timer;
    }
	
	// Update is called once per frame
	void Update ()
    {
	    if (RaycastFunction.Instance.RitornaHit() == bottone && timer == copiaTimer)
        {
            // Moving timer off copiaTimer marks the countdown as started, so this block runs only
            // once; for example, a timer of 1 becomes 0.999.
            timer -= 0.001f;
            for (int i = 0; i < tutto.Length; i++)
            {
                if (tutto[i].GetComponent<LerpIniziale>() != null)
                {
                    tutto[i].GetComponent<LerpIniziale>().Scambia();
                }
            }

        }

	    if (timer != copiaTimer)
	    {
            timer -= Time.deltaTime;
	    }
	    if (timer < 0)
	    {
            Application.LoadLevel("NegozioComeInviti");
	    }
	}
}
