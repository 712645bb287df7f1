/*
 * Plays the restart animation when riavvia is set. riavviaA spins toward 360 degrees on z while
 * every child of this grid turns toward 180 degrees on y. Halfway through, the grid's Resetta runs
 * once. When a child is nearly turned round, all children snap back to zero rotation and the
 * animation ends.
 */
using UnityEngine;
using GooglePlayGames;

[RequireComponent (typeof (GrigliaDiGioco))]
public class RiavviaPartita : MonoBehaviour {

	[HideInInspector]public bool riavvia; 

	public float velocita;

	public GameObject riavviaA;
	bool resettato;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(riavvia==true)
		{
			Quaternion tempRotate = riavviaA.transform.rotation;
			Vector3 a;
			// Lerping the Euler angles toward (0,0,360) moves z a deltaTime*velocita share of the
			// remaining gap each frame and pulls x and y toward zero.
			a= Vector3.Lerp(tempRotate.eulerAngles, new Vector3(0,0,360),Time.deltaTime*velocita);	
			riavviaA.transform.rotation = Quaternion.Euler(a);

			foreach (Transform child in transform) {
				

				// Quaternion.Lerp only approaches its target, so the 178-degree test below is what
				// ends the animation.
				child.transform.rotation = Quaternion.Lerp(child.transform.rotation,Quaternion.Euler(new Vector3(0,179.9f,0)),Time.deltaTime*velocita);

				// resettato limits Resetta to one call per restart, made when the first child
				// checked passes 89.5 degrees.
				if(child.transform.rotation.eulerAngles.y >=89.5f && resettato==false)
				{
					resettato =true;
					GetComponent<GrigliaDiGioco>().Resetta();
				}

				if(child.transform.rotation.eulerAngles.y >=178 )
				{
					foreach (Transform c2 in transform) {
						c2.transform.rotation = Quaternion.Euler(Vector3.zero);
					}
					resettato = false;
					riavvia=false;
					break;
				}

			}
				

			
		}
		
	}
}
