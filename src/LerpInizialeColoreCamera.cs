/*
 * Once attesa has counted down, fades the main camera's background from coloreIniziale to
 * coloreFinale. Scambia swaps the two colours and resets t, so the fade runs back the other way.
 */
using UnityEngine;

public class LerpInizialeColoreCamera : MonoBehaviour {
    public float velocitas;
    public float attesa;
    public Color coloreIniziale;
    public Color coloreFinale;
    GameObject[] tutto;
    [HideInInspector]
    public float t = 0;
    private Color temp;
    // Use this for initialization
    void Start()
    {

        Camera.main.backgroundColor = coloreIniziale;
    }

    // Update is called once per frame
    void Update()
    {
        if (attesa <= 0)
        {
            
            Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, coloreFinale, t);
            // t keeps growing past 1, where Lerp clamps, so the colour ends exactly at
            // coloreFinale.
            t += Time.deltaTime * velocitas;
        }
        else
        {
            attesa -= Time.deltaTime;
        }
    }
    public void Scambia()
    {
        temp = coloreIniziale;
        coloreIniziale = coloreFinale;
        coloreFinale = temp;
        t = 0;
    }
}
