/*
 * Returns the RGB complement of a colour, each channel 1 minus its value, with alpha set to 1.
 */
using UnityEngine;

public class InvertiColore : MonoBehaviour {

    public Color InvertColor(Color color)
    {
        return new Color(1 - color.r, 1 - color.g, 1 - color.b);
    }
}
