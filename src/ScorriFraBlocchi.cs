/*
 * Lets the player page through a row of blocks with two arrow objects. The block at indice slides
 * to the first block's starting position, while lower-indexed blocks collect to its left and
 * higher ones to its right, offset by aumentoX. Awake records the home positions and starting
 * speeds, and lifts every block 10 units so they slide in over the first frames. Update sets the
 * target colour and rotation that each arrow's LerpIniziale animates toward, moves the blocks, and
 * on a click hit steps indice and resets the speeds, so each slide starts slowly and accelerates.
 */
using UnityEngine;

public class ScorriFraBlocchi : MonoBehaviour {
	public GameObject[] blocchi;
	public int indice;
	public GameObject frecciaDx;
	public GameObject frecciaSx;
	public float aumentoX;
	public float velocita;
	public float aumentoVelocita;

	float copiaVel;
	float copiaVelLerp;

	Vector3 posIniziale;
	Vector3 posDx;
	Vector3 posSx;

	public AudioClip scorriSuono;

	GameObject nuovo;

	/// <summary>
	/// Creates a separate audio object for the slide sound, muted when the "Volume" preference is 0
	/// and at 0.75 otherwise.
	/// </summary>
	void Awake(){
		nuovo = new GameObject("AudioScorri", typeof(AudioSource));
		nuovo.GetComponent<AudioSource>().clip = scorriSuono;
		nuovo.GetComponent<AudioSource>().playOnAwake = false;
		nuovo.GetComponent<AudioSource>().Stop();


		if(PlayerPrefs.GetInt("Volume") == 0){
			nuovo.GetComponent<AudioSource>().volume = 0;
		}else{
			nuovo.GetComponent<AudioSource>().volume = 0.75f;

		}

		// Speeds are copied here so each click can restore them after velocita has grown.
		copiaVelLerp = frecciaDx.GetComponent<LerpIniziale>().velocita;
		// blocchi[0] fixes the centre slot, so the array needs at least one block, placed in the
		// scene where the centre should be.
		posIniziale = blocchi[0].transform.position;
		posDx = new Vector3(posIniziale.x + aumentoX, posIniziale.y, posIniziale.z);
		posSx = new Vector3(posIniziale.x - aumentoX, posIniziale.y, posIniziale.z);
		copiaVel = velocita;

		int i;
		for(   i = 0;   i< blocchi.Length; i++){
		blocchi[i].transform.position = new Vector3(blocchi[i].transform.position.x, blocchi[i].transform.position.y + 10, blocchi[i].transform.position.z);
		}
	}

	void Update () {
		// At the first block the left arrow fades out; at the last, the right one does. With a
		// single block both checks match, and the last-block settings, written second, win.
		if(indice == 0){
		frecciaSx.GetComponent<LerpIniziale>().coloreFinale = new Color( frecciaSx.GetComponent<LerpIniziale>().coloreFinale.r,frecciaSx.GetComponent<LerpIniziale>().coloreFinale.g,frecciaSx.GetComponent<LerpIniziale>().coloreFinale.b,0);
		frecciaSx.GetComponent<LerpIniziale>().rotazioneFinale = new Vector3(0, 0, 0);
		frecciaDx.GetComponent<LerpIniziale>().coloreFinale = new Color( frecciaSx.GetComponent<LerpIniziale>().coloreFinale.r,frecciaSx.GetComponent<LerpIniziale>().coloreFinale.g,frecciaSx.GetComponent<LerpIniziale>().coloreFinale.b,1);
		frecciaDx.GetComponent<LerpIniziale>().rotazioneFinale = new Vector3(0, 0, 0);
		}
		if(indice == blocchi.Length-1){
		frecciaDx.GetComponent<LerpIniziale>().coloreFinale = new Color( frecciaSx.GetComponent<LerpIniziale>().coloreFinale.r,frecciaSx.GetComponent<LerpIniziale>().coloreFinale.g,frecciaSx.GetComponent<LerpIniziale>().coloreFinale.b,0);
		frecciaDx.GetComponent<LerpIniziale>().rotazioneFinale = new Vector3(0, 0, 180);
		frecciaSx.GetComponent<LerpIniziale>().coloreFinale = new Color( frecciaSx.GetComponent<LerpIniziale>().coloreFinale.r,frecciaSx.GetComponent<LerpIniziale>().coloreFinale.g,frecciaSx.GetComponent<LerpIniziale>().coloreFinale.b,1);
		frecciaSx.GetComponent<LerpIniziale>().rotazioneFinale = new Vector3(0, 0, 180);
		}
		if(indice != 0 && indice != blocchi.Length-1){
		frecciaSx.GetComponent<LerpIniziale>().coloreFinale = new Color( frecciaSx.GetComponent<LerpIniziale>().coloreFinale.r,frecciaSx.GetComponent<LerpIniziale>().coloreFinale.g,frecciaSx.GetComponent<LerpIniziale>().coloreFinale.b,1);
		frecciaSx.GetComponent<LerpIniziale>().rotazioneFinale = new Vector3(0, 0, 180);
		frecciaDx.GetComponent<LerpIniziale>().coloreFinale = new Color( frecciaSx.GetComponent<LerpIniziale>().coloreFinale.r,frecciaSx.GetComponent<LerpIniziale>().coloreFinale.g,frecciaSx.GetComponent<LerpIniziale>().coloreFinale.b,1);
		frecciaDx.GetComponent<LerpIniziale>().rotazioneFinale = new Vector3(0, 0, 0);
		}

		int i;
		for(   i = 0;   i< blocchi.Length;   i++){

			if(i == indice){
				blocchi[i].transform.position = Vector3.Lerp(blocchi[i].transform.position, posIniziale, Time.deltaTime*velocita);
			}
		// Every block before the current one converges on the same left slot and every later one
		// on the same right slot, so only the current block sits in the centre.
		if(i < indice){
				blocchi[i].transform.position = Vector3.Lerp(blocchi[i].transform.position, posSx, Time.deltaTime*velocita);
			}
		if(i > indice){
				blocchi[i].transform.position = Vector3.Lerp(blocchi[i].transform.position, posDx, Time.deltaTime*velocita);
			}
		


		}

		// Linear growth: with aumentoVelocita 2, velocita rises by 2 each second until the next
		// click resets it.
		velocita +=aumentoVelocita*Time.deltaTime;

		if(Input.GetMouseButtonDown(0)){
		
		Ray topRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		 
		RaycastHit hit;
		 
		// Physics.Raycast uses 3D colliders, so the arrows need them to be clickable.
		if (Physics.Raycast(topRay, out hit)) {
		 
		if(hit.collider.gameObject == frecciaDx){
			nuovo.GetComponent<AudioSource>().Play();
				frecciaSx.GetComponent<LerpIniziale>().velocita = copiaVelLerp;
				frecciaDx.GetComponent<LerpIniziale>().velocita = copiaVelLerp;
				velocita = copiaVel;
			indice ++;
		}
		if(hit.collider.gameObject == frecciaSx){
			nuovo.GetComponent<AudioSource>().Play();
					frecciaSx.GetComponent<LerpIniziale>().velocita = copiaVelLerp;
				frecciaDx.GetComponent<LerpIniziale>().velocita = copiaVelLerp;
				velocita = copiaVel;
			indice --;
		}

		// Clamping keeps indice within 0..Length-1, so a click on an arrow at the edge only
		// replays the sound and resets the speeds.
		if(indice<0){
		indice = 0;
		}
		if(indice > blocchi.Length-1){
		indice = blocchi.Length-1;
		}

		}
		}

	}
}
