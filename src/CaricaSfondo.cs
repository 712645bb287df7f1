/*
 * Loads the sprite named nomeSfondo from a Resources folder in Awake and assigns it to this
 * object's SpriteRenderer.
 */
using UnityEngine;

public class CaricaSfondo : MonoBehaviour
{
    public string nomeSfondo;

    void Awake()
    {
        if (gameObject.activeInHierarchy)
        {
            Sprite sprite = Resources.Load<Sprite>(nomeSfondo);
            GetComponent<SpriteRenderer>().sprite = sprite;
        }

    }

        // Update is called once per frame
        void Update () {

    }
}
