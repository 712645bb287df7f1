/*
 * Moves a group of sprite children to a new spot with a fade. Once tempPos differs from pos and a
 * flag is set, Update fades every child out, jumps to tempPos, fades back to 0.45 alpha, then sets
 * pos to tempPos so the work stops.
 */
using UnityEngine;
using UnityEngine.UI;

public class FrecceTutorial : MonoBehaviour
{
	public Vector3 pos;
	public Vector3 tempPos;
	public float velocita;
	public bool diminuisci;
	public bool aumenta;
	float copiaVel;
	GameObject[] todo;
	void Start ()
	{
		copiaVel = velocita;
		// Only direct children are stored, and each must carry a SpriteRenderer.
		todo = new GameObject[transform.childCount];
		int num = 0;
		foreach (Transform child in transform) {
			todo [num] = child.gameObject;

			num++;
		}
		pos = transform.position;
	}
	void Update ()
	{
		// Nothing happens unless diminuisci or aumenta is also set; setting aumenta alone fades in
		// without moving.
		if (tempPos != pos) {
			if (diminuisci) {
				for (int i = 0; i <todo.Length; i++) {
					todo [i].GetComponent<SpriteRenderer> ().color = Color.Lerp (todo [i].GetComponent<SpriteRenderer> ().color, new Color (todo [i].GetComponent<SpriteRenderer> ().color.r, todo [i].GetComponent<SpriteRenderer> ().color.g, todo [i].GetComponent<SpriteRenderer> ().color.b, 0), Time.deltaTime * velocita);
				}
				// Growing the factor makes each fade speed up; it returns to the Inspector value
				// at each phase switch.
				velocita += Time.deltaTime;
				// Only the first child's alpha decides when a phase ends.
				if (todo [0].GetComponent<SpriteRenderer> ().color.a < .1f) {
					diminuisci = false;
					aumenta = true;
					transform.position = tempPos;
					velocita = copiaVel;
				}
			}
			if (aumenta) {
				for (int i = 0; i <todo.Length; i++) {
					todo [i].GetComponent<SpriteRenderer> ().color = Color.Lerp (todo [i].GetComponent<SpriteRenderer> ().color, new Color (todo [i].GetComponent<SpriteRenderer> ().color.r, todo [i].GetComponent<SpriteRenderer> ().color.g, todo [i].GetComponent<SpriteRenderer> ().color.b, .45f), Time.deltaTime * velocita);
				}
				velocita += Time.deltaTime;
				if (todo [0].GetComponent<SpriteRenderer> ().color.a > .4f) {
					velocita = copiaVel;
					diminuisci = false;
					aumenta = false;
					pos = tempPos;
				}
			}
		}
	}
}
