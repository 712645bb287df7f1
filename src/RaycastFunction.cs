/*
 * Il tocco condiviso dagli script che non fanno il proprio raycast: nel frame in cui il dito si
 * appoggia restituisce l'oggetto colpito dal raggio della telecamera, in ogni altro frame null,
 * così ogni tocco agisce una volta sola. Più script possono chiederlo nello stesso frame.
 */
using UnityEngine;

public class RaycastFunction {

	//singleton da usare in classi non derivanti da monoBehaviour
	private static RaycastFunction _instance = null;

	public static RaycastFunction Instance {
		get {
			if (_instance == null) {
				_instance = new RaycastFunction();
			}
			return _instance;
		}
	}

	public GameObject RitornaHit () {
		if (!Input.GetMouseButtonDown(0)) {
			return null;
		}
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit)) {
			return hit.collider.gameObject;
		}
		return null;
	}
}
