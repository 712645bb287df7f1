/*
 * Switches between a light ("Chiaro") and dark ("Scuro") theme kept in the PlayerPrefs key
 * "TemaAttivato" when this object is clicked. Start shows this object's renderer only under the
 * dark theme. On each mouse press, Update raycasts from the main camera, and a hit on this object
 * flips the stored theme, toggles the renderer and sets the camera background from TemaScuro's
 * colours. Only the switch to dark moves tick1 and tick2 to fixed positions and stores those
 * positions and fixed colours; switching back leaves them unchanged.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class CambiaTema : MonoBehaviour
{
    public GameObject tick;
    public GameObject tick1;
    public GameObject tick2;





    void Start()
    {
        // A missing key reads as an empty string, so the first run starts on the light theme.
        if (PlayerPrefs.GetString("TemaAttivato") == string.Empty)
            PlayerPrefs.SetString("TemaAttivato", "Chiaro");
        if (PlayerPrefs.GetString("TemaAttivato") == "Scuro")
            gameObject.GetComponent<Renderer>().enabled = true;
        else
            gameObject.GetComponent<Renderer>().enabled = false;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // Only 3D colliders are hit, so this object needs one to respond to clicks.
            if (Physics.Raycast(ray, out hit))
            {

                if (hit.collider.gameObject == this.gameObject)
                {
                    if (PlayerPrefs.GetString("TemaAttivato") == "Scuro")
                    {
                        PlayerPrefs.SetString("TemaAttivato", "Chiaro");
                        gameObject.GetComponent<Renderer>().enabled = false;
                        Camera.main.backgroundColor = Camera.main.GetComponent<TemaScuro>().coloreNormale;

                    }
                    else if (PlayerPrefs.GetString("TemaAttivato") == "Chiaro")
                    {
                        // Positions are stored right after moving, so the saved x and y match
                        // these constants.
                        tick1.transform.position = new Vector3(-0.47f, 2.31f, tick1.transform.position.z);
                        PlayerPrefs.SetFloat("xTick1", tick1.transform.position.x);
                        PlayerPrefs.SetFloat("yTick1", tick1.transform.position.y);


                        PlayerPrefs.SetFloat("ColorePresiR", 0.29f);
                        PlayerPrefs.SetFloat("ColorePresiG", 0.498f);
                        PlayerPrefs.SetInt("CambiatoPresi", 1);

                        PlayerPrefs.SetFloat("ColorePresiB", 0.839f);
                        PlayerPrefs.SetString("TemaAttivato", "Scuro");
                        tick2.transform.position = new Vector3(0.523f, -0.7032f, tick2.transform.position.z);
                        PlayerPrefs.SetFloat("xTick2", tick2.transform.position.x);
                        PlayerPrefs.SetFloat("yTick2", tick2.transform.position.y);
                        PlayerPrefs.SetFloat("ColorePossibiliR", 0.498f);
                        PlayerPrefs.SetFloat("ColorePossibiliG", 0.498f);
                        PlayerPrefs.SetFloat("ColorePossibiliB", 0.498f);


                        gameObject.GetComponent<Renderer>().enabled = true;
                        Camera.main.backgroundColor = Camera.main.GetComponent<TemaScuro>().coloreScuro;

                    }

                }



            }
        }
    }
}
