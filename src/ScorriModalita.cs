/*
 * Moves the main camera between two set positions, posSx and posDx, while the player holds the
 * mouse on one of two arrow objects, and fades and rotates the arrows to show which way is
 * available. A direction change is accepted only if the camera is heading the other way or already
 * sits at the opposite end. Each change resets velocita, which then grows every frame.
 */
using UnityEngine;

public class ScorriModalita : MonoBehaviour {
	public GameObject frecciaDx;
	public GameObject frecciaSx;
	public Vector3 posSx;
	public Vector3 posDx;
	bool vaiDx;
	bool vaiSx;
	public float velocita;
	float copiaVelocita;
	// Use this for initialization
	void Start () {
		copiaVelocita = velocita;
	}
	
	// Update is called once per frame
	void Update () {

		// velocita is multiplied by (1 + 3·deltaTime) each frame, about 1.05 per frame at 60 fps.
		// The move speeds up quickly, and Lerp's clamped factor soon places the camera exactly at
		// the target.
		velocita += Time.deltaTime*velocita*3;

		// GetMouseButton is true on every frame the button is held, not just on the press.
		if(Input.GetMouseButton(0)){
		
		Ray topRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		 
		RaycastHit hit;
		 
		if (Physics.Raycast(topRay, out hit)) {
		 
		if(hit.collider.gameObject == frecciaDx){
				// Only a hit on the right arrow turns GestisciLerp off; the arrow fades and
				// rotations below run only while it is off.
				GetComponent<GestisciLerp>().enabled = false;
				// Unity's Vector3 == tolerates tiny differences, so the camera counts as at posSx
				// once Lerp brings it very close. With neither flag set at start, the first move
				// needs the camera at one end.
				if(vaiSx || Camera.main.transform.position == posSx){
			vaiSx = false;
			vaiDx = true;
					velocita = copiaVelocita;
				}
		}
		if(hit.collider.gameObject == frecciaSx){
				if(vaiDx || Camera.main.transform.position == posDx){
			vaiDx = false;
			vaiSx = true;
					velocita = copiaVelocita;
				}
		}
		 	


		 
		}
		}


		if(vaiDx){
if(!GetComponent<GestisciLerp>().enabled){
frecciaDx.GetComponent<SpriteRenderer>().color = Color.Lerp(frecciaDx.GetComponent<SpriteRenderer>().color, new Color( frecciaDx.GetComponent<SpriteRenderer>().color.r, frecciaDx.GetComponent<SpriteRenderer>().color.g, frecciaDx.GetComponent<SpriteRenderer>().color.b, 0), Time.deltaTime * velocita); 
frecciaSx.GetComponent<SpriteRenderer>().color = Color.Lerp(frecciaSx.GetComponent<SpriteRenderer>().color, new Color( frecciaSx.GetComponent<SpriteRenderer>().color.r, frecciaSx.GetComponent<SpriteRenderer>().color.g, frecciaSx.GetComponent<SpriteRenderer>().color.b, 1), Time.deltaTime * velocita); 

frecciaDx.transform.rotation = Quaternion.Lerp(frecciaDx.transform.rotation,  Quaternion.Euler(new Vector3(0, 0, 180)), Time.deltaTime * velocita);
frecciaSx.transform.rotation = Quaternion.Lerp(frecciaSx.transform.rotation,  Quaternion.Euler(new Vector3(0, 0, 180)), Time.deltaTime * velocita);
}

		// The camera keeps lerping toward the chosen end every frame after arriving, which holds
		// it there.
		Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, posDx, velocita *  Time.deltaTime);
			}

		if(vaiSx){
if(!GetComponent<GestisciLerp>().enabled){
frecciaDx.transform.rotation = Quaternion.Lerp(frecciaDx.transform.rotation,  Quaternion.Euler(new Vector3(0, 0, 0)), Time.deltaTime * velocita);
frecciaSx.transform.rotation = Quaternion.Lerp(frecciaSx.transform.rotation,  Quaternion.Euler(new Vector3(0, 0, 180)), Time.deltaTime * velocita);

frecciaDx.GetComponent<SpriteRenderer>().color = Color.Lerp(frecciaDx.GetComponent<SpriteRenderer>().color, new Color( frecciaDx.GetComponent<SpriteRenderer>().color.r, frecciaDx.GetComponent<SpriteRenderer>().color.g, frecciaDx.GetComponent<SpriteRenderer>().color.b, 1), Time.deltaTime * velocita); 
frecciaSx.GetComponent<SpriteRenderer>().color = Color.Lerp(frecciaSx.GetComponent<SpriteRenderer>().color, new Color( frecciaSx.GetComponent<SpriteRenderer>().color.r, frecciaSx.GetComponent<SpriteRenderer>().color.g, frecciaSx.GetComponent<SpriteRenderer>().color.b, 0), Time.deltaTime * velocita); 
}

		Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, posSx, velocita *  Time.deltaTime);
		
			}
	}
}
