/*
 * Handles taps on two scene objects through a raycast from the main camera. A tap on the facebook
 * object plays the success clip and calls Scambia on every LerpIniziale found at Start. After the
 * timer runs out it loads ClassificaFacebook. A tap on the google object signs the local user in
 * through Social if needed, then opens the leaderboard UI and plays the success clip, or plays the
 * failure clip.
 */
using UnityEngine;

using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class VisualizzaClassifiche : MonoBehaviour
{

    public GameObject facebook;
    public GameObject google;
    GameObject[] tutto;
    /// <summary>
    /// Once true, further taps are ignored and the timer counts down every frame.
    /// </summary>
    bool preso;
    public AudioClip successo;
    public AudioClip fallitO;
    public float timer = 0.45f;
    // Use this for initialization
    void Start()
    {

        tutto = FindObjectsOfType<GameObject>();

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && !preso)
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Physics.Raycast only hits 3D colliders, so both objects need one to be tapped.
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject == facebook)
                {
                    for (int i = 0; i < tutto.Length; i++)
                    {
                        if (tutto[i].GetComponent<LerpIniziale>() != null)
                        {
                            tutto[i].GetComponent<LerpIniziale>().Scambia();
                        }

                    }
                    preso = true;
                    GetComponent<AudioSource>().clip = successo;
                    GetComponent<AudioSource>().Play();
                }

                if (hit.collider.gameObject == google)
                {
                    if (!Social.localUser.authenticated)
                    {
                        // Authentication finishes asynchronously. The callback picks the clip and
                        // opens the leaderboard only on success.
                        Social.localUser.Authenticate((bool success) =>
                        {

                            if (success)
                            {
                                GetComponent<AudioSource>().clip = successo;
                                GetComponent<AudioSource>().Play();
                                Social.ShowLeaderboardUI();
                            }
                            else
                            {
                                Debug.Log("Unsuccess");
                                GetComponent<AudioSource>().clip = fallitO;
                                GetComponent<AudioSource>().Play();
                            }
                        });
                    }
                    else
                    {
                        GetComponent<AudioSource>().clip = successo;
                        GetComponent<AudioSource>().Play();
                        Social.ShowLeaderboardUI();
                    }
                }

            }
        }


        if (preso)
        {
            timer = timer - Time.deltaTime;
            // With the default 0.45, ClassificaFacebook loads about 0.45 seconds after the
            // facebook tap.
            if (timer < 0)
            {

                Application.LoadLevel("ClassificaFacebook");
            }
        }
    }
}
