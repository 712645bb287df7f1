/*
 * Moves a TextMesh toward an offset of (x, y) each frame while fading its alpha toward zero, with
 * the fade speeding up over time.
 */
using UnityEngine;

public class Moto : MonoBehaviour
{

    public float x;
    public float y;
    public float velocita;
    public float velocitaC;
    TextMesh questo;
    void Start()
    {
        questo = GetComponent<TextMesh>();
    }

    // Update is called once per frame
    void Update()
    {
        // Movement stops once alpha falls to 0.01 or below.
        if (questo.color.a > 0.01f)
        {
            transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x+x, transform.position.y+y, transform.position.z), Time.deltaTime * velocita);
        }
        GetComponent<TextMesh>().color = Color.Lerp(GetComponent<TextMesh>().color, new Color(GetComponent<TextMesh>().color.r, GetComponent<TextMesh>().color.g,GetComponent<TextMesh>().color.b, 0), Time.deltaTime * velocitaC* 4);
        // velocitaC grows by its own value times the frame time, so the fade accelerates.
        velocitaC += Time.deltaTime * velocitaC;
    }
}
