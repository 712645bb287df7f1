/*
 * While the dynamic background setting is on, swings a background around punto on the z axis at a
 * speed set by the grid's multiplier. It restores the starting rotation after each step, so the
 * object orbits without turning.
 */
using UnityEngine;

public class Ruota : MonoBehaviour {
	public Vector3 punto;
	public float velocita;
	public float copiaVel;
	Quaternion q;
	GrigliaDiGioco griglia;
	// Use this for initialization
	void Start () {
		GameObject temp = GameObject.Find("Griglia");
		if(temp!=null)
		{
			griglia = temp.GetComponent<GrigliaDiGioco>();
		}
		q = transform.rotation;
		copiaVel = velocita;
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt("SfondoDinamico")==(int)E_SI_NO.SI)
		{
			if(griglia!=null)
			{
				// The base speed is 10 below a multiplier of 60 and 4 from 60 up. It is then
				// multiplied by the multiplier, with the factor capped at 256 above 512, and cut
				// to 80% when the result exceeds 500. Multiplier 8 gives 80, 100 gives 400, and
				// 1024 gives 1024 cut to 819.2.
				if(griglia.moltiplicatore<60)
				{
					copiaVel = 10;
				}
				else
				{
					copiaVel = 4;
				}
			}

			float tempVelocita = copiaVel;
			if(griglia!=null)
			{
				if(griglia.moltiplicatore>512)
				{
					tempVelocita*=256;
				}
				else
				{
					tempVelocita*=(griglia.moltiplicatore);
				}
			}
			if(tempVelocita>500)
			{
				tempVelocita*=(float)0.8;
			}
			// velocita eases toward the target instead of jumping, with a time constant of about
			// half a second.
			velocita =Mathf.Lerp(velocita,tempVelocita,Time.deltaTime*2);
			if(griglia!=null)
			{
				// The rotation pauses while the grid's collidersBase is true. With no Griglia in
				// the scene, it always rotates.
				if(griglia.collidersBase==false)
				{
					transform.RotateAround(punto, new Vector3(0,0,1) , velocita*Time.deltaTime);
				}
			}
			else
			{
				transform.RotateAround(punto, new Vector3(0,0,1) , velocita*Time.deltaTime);
			}
			
			transform.rotation = q;
		}
	}
}
