/*
 * Handles taps on the main menu by casting a ray from the pointer and acting on the hit collider's
 * name or tag. Tapping a BottoneMenu logs an analytics event, plays the start sound and reverses
 * the entrance animation of every other LerpIniziale object. The chosen button then glides to the
 * centre, grows and fades each frame until timerCambioLivello runs out, and the scene with the
 * button's name is loaded. Other names open a page, call FacebookLogIn, sign in to Google Play or
 * toggle the saved theme.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class AvviaModalitaDiGioco : MonoBehaviour {

    public float velocitaVersoCentro;
    public float aumentoVelocitaVersoCentro;
    /// <summary>
    /// Counts down only once a mode button has been chosen.
    /// </summary>
    public float timerCambioLivello;

    Ray ray;

    GameObject temp;
    GameObject[] tutto;
    GameObject audioSour;
    public AudioClip audioAvvio;

    /// <summary>
    /// Set when a mode button is chosen; after that no tap is handled at all, so the transition
    /// cannot be restarted or redirected.
    /// </summary>
    bool preso = false;
    public void Awake()
    {
        audioSour = GameObject.Find("AudioBottoniMenu");
        Application.targetFrameRate = 300;
        // Captured once here, so objects created after Awake are left out when the menu reverses.
        tutto = GameObject.FindObjectsOfType<GameObject>();
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
        if (Input.GetMouseButtonDown(0)&&!preso)
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {

                if (hit.collider.gameObject.tag == "BottoneMenu")
                {
                    string eventName = "Modalità di gioco attivata";
                    System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
                    parameters.Add("Nome", hit.collider.gameObject.name);
                    Analytics.CustomEvent(eventName, parameters);
                    preso = true;
                    if (hit.collider.gameObject.name=="Tutorial")
                    {
                        // Read by AppenaAvviato on the next menu load to skip the entrance delays
                        // and the camera fade.
                        PlayerPrefs.SetInt("AppenaAvviato", 1);
                    }
                    
                    if (audioSour != null)
                    {
                        audioSour.GetComponent<AudioSource>().clip = audioAvvio;
                        audioSour.GetComponent<AudioSource>().Play();
                    }
                    // The chosen button is left out of the loop below by reference and is animated
                    // at the end of Update instead.
                    temp = hit.collider.gameObject;
                    temp.GetComponent<LerpIniziale>().evita = true;
                    for (int i = 0; i < tutto.Length; i++)
                    {
                        if ((tutto[i].GetComponent<LerpIniziale>() != null)&&(tutto[i]!=temp))
                        {
                            if (Social.localUser.authenticated)
                            {
                                GooglePlayGames.PlayGamesPlatform.Instance.RealTime.LeaveRoom();
                            }
                            tutto[i].GetComponent<LerpIniziale>().Scambia();
                            // Exits run slower than the entrance: speed is divided by 1.3 (2.6
                            // becomes 2) and acceleration by 1.2. Description and menu buttons
                            // then get fixed speeds.
                            tutto[i].GetComponent<LerpIniziale>().velocita /= 1.3f;
                            tutto[i].GetComponent<LerpIniziale>().aumentoVelocita /= 1.2f;
                            if (tutto[i].name == "Descrizione")
                            {
                                tutto[i].GetComponent<LerpIniziale>().velocita = 2f;
                            }
                            if ((tutto[i].tag=="BottoneMenu")||(tutto[i].tag=="BottoneMenu2"))
                            {
                                tutto[i].GetComponent<LerpIniziale>().velocita = 3.5f;
                                // Targets of exactly y 5 or -6 move 3 units further out, to 8 or
                                // -9, so those buttons leave the view; any other value is left as
                                // it is.
                                if (tutto[i].GetComponent<LerpIniziale>().posFinale.y == 5)
                                {
                                    tutto[i].GetComponent<LerpIniziale>().posFinale = new Vector3(tutto[i].GetComponent<LerpIniziale>().posFinale.x, tutto[i].GetComponent<LerpIniziale>().posFinale.y + 3, tutto[i].GetComponent<LerpIniziale>().posFinale.z);
                                }
                                if (tutto[i].GetComponent<LerpIniziale>().posFinale.y == -6)
                                {
                                    tutto[i].GetComponent<LerpIniziale>().posFinale = new Vector3(tutto[i].GetComponent<LerpIniziale>().posFinale.x, tutto[i].GetComponent<LerpIniziale>().posFinale.y - 3, tutto[i].GetComponent<LerpIniziale>().posFinale.z);
                                }
                            }
                        }
                    }
                    
                }
                if (hit.collider.gameObject.name == "Foto 2")
                {
                    Application.OpenURL("fb://page/000000000000000");
                }
                if (hit.collider.gameObject.name == "CondividiFB")
                {
                    this.GetComponent<FacebookLogIn>().ShareWithFriends();
                }
                if (hit.collider.gameObject.name == "InvitaFB")
                {
                    this.GetComponent<FacebookLogIn>().InviteYourFriends();
                }
                if ((hit.collider.gameObject.name == "ClassificaFacebook")&&FB.IsLoggedIn)
                {
                    this.GetComponent<FacebookLogIn>().QueryScores();
                }
                if (hit.collider.gameObject.name == "CollegamentoGooglePlay")
                {
                    Social.localUser.Authenticate((bool success) =>
                    {
                        if (success)
                        {
                            Debug.Log("Success");
                        }
                        else
                            Debug.Log("Unsuccess");
                    });
                }
                if (hit.collider.gameObject.name == "CambiaTema")
                {
                    // Chiaro becomes Scuro, and any other stored value becomes Chiaro.
                    if (PlayerPrefs.GetString("TemaAttivato") == "Chiaro")
                    {
                        PlayerPrefs.SetString("TemaAttivato", "Scuro");
                    }
                    else
                    {
                        PlayerPrefs.SetString("TemaAttivato", "Chiaro");
                    }
                }
            }
        }

        if (temp != null)
        {
            timerCambioLivello -= Time.deltaTime;
            // Speed grows in proportion to itself: with speed 2, increase 0.5 and a 0.02 s frame
            // it becomes 2.02, so the glide accelerates.
            velocitaVersoCentro += Time.deltaTime * velocitaVersoCentro * aumentoVelocitaVersoCentro;
            // Each frame closes the fraction speed times frame time of the gap to (0, 1), keeping
            // the depth.
            temp.transform.position = Vector3.Lerp(temp.transform.position, new Vector3(0, 1, temp.transform.position.z), Time.deltaTime * velocitaVersoCentro);
            temp.transform.localScale = Vector3.Lerp(temp.transform.localScale, new Vector3(2, 2, temp.transform.position.z),Time.deltaTime*velocitaVersoCentro);
            // Only alpha is lerped toward 0, so the button fades without changing colour.
            temp.GetComponent<SpriteRenderer>().color = Color.Lerp(temp.GetComponent<SpriteRenderer>().color, new Color(temp.GetComponent<SpriteRenderer>().color.r, temp.GetComponent<SpriteRenderer>().color.g, temp.GetComponent<SpriteRenderer>().color.b, 0), Time.deltaTime * velocitaVersoCentro);

            
        }
        // The chosen button's name must match a scene name.
        if (timerCambioLivello <= 0)
        {
            Application.LoadLevel(temp.name);
        }
	}
}
