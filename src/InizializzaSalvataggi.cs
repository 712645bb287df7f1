/*
 * Component whose Start and Update are both empty.
 */
using UnityEngine;

public class InizializzaSalvataggi : MonoBehaviour {

	void Start () {
	}

	void Update () {}
}
