/*
 * Loads the MenuIniziale scene on its first Update.
 */
using UnityEngine;

public class salta : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        Application.LoadLevel("MenuIniziale");
    }
}
