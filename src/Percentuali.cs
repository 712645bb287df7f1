/*
 * Toggles a zoomed view of the percentages. A tap on the object named Percentuali moves the camera
 * toward posFinCamera and pauses grid input and the timer; the next tap anywhere returns the
 * camera toward posInizCamera and resumes them. The camera always eases toward the current target.
 * Its speed grows each frame, the growth rate grows too, and both reset to their starting copies
 * on every toggle.
 */
using UnityEngine;

public class Percentuali : MonoBehaviour {
	public Vector3 posInizCamera;
	public Vector3 posFinCamera;
	bool preso;
	public GameObject griglia;
	public float vel;
	public float aumentovel;
	/// <summary>
	/// cVel, cAumento and cAumAum hold the Inspector starting values, so each toggle restarts the
	/// acceleration from the same point.
	/// </summary>
	float cVel;
	float cAumento;
	public float aumentoaumento;
	float cAumAum;
	// Use this for initialization
	void Start () {
		cVel=vel;
		cAumAum = aumentoaumento;
		cAumento = aumentovel;
	}
	
	// Update is called once per frame
	void Update () {
		if( Input.GetMouseButtonDown(0) )
		{
			if(preso)
			{
				preso=false;
				vel=cVel;
				aumentoaumento = cAumAum;
				aumentovel=cAumento;
				griglia.GetComponent<GrigliaDiGioco>().accettaInput=true;
				griglia.GetComponent<GrigliaDiGioco>().scendiTimer=true;
			}
			else
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit) && hit.collider.gameObject.name=="Percentuali" && !preso)
				{
					preso=true;
					vel=cVel;
					aumentoaumento = cAumAum;
					aumentovel=cAumento;
					griglia.GetComponent<GrigliaDiGioco>().accettaInput=false;
					griglia.GetComponent<GrigliaDiGioco>().scendiTimer=false;
				}
			}
		}
		
		if(preso)
		{
			// Each frame the Lerp covers a deltaTime*vel share of the remaining gap; vel 2 at 60
			// fps moves about 3% closer per frame. Once that share reaches 1, Lerp clamps and the
			// camera lands on the target.
			Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position,posFinCamera, Time.deltaTime* vel);
			 vel+=aumentovel*Time.deltaTime;
			aumentovel+=aumentoaumento*Time.deltaTime;
		}
		else
		{
			Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position,posInizCamera, Time.deltaTime* vel);
			vel+=aumentovel*Time.deltaTime;
			aumentovel+=aumentoaumento*Time.deltaTime;
		}
	}
}
