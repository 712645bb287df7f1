/*
 * Mutes this object's AudioSource at start when the Volume preference is 0 or unset, and otherwise
 * leaves its scene volume unchanged.
 */
using UnityEngine;

public class disattivaVolumeAggiorna : MonoBehaviour {
 float volTemp;
	// Use this for initialization
	void Start () {
        volTemp = GetComponent<AudioSource>().volume;

        if (PlayerPrefs.GetInt("Volume") == 0)
        {
            GetComponent<AudioSource>().volume = 0;
        }
        else
        {
            GetComponent<AudioSource>().volume = volTemp;
        }
	}
	

}
