/*
 * Outlines a TextMesh with eight child TextMesh copies, each offset by pixelSize screen pixels in
 * one of the eight neighbouring directions. If Sfondo0 or SfondoNO is the selected background, the
 * component disables itself instead. Update colours the copies with the inverse of the camera
 * background and copies the text into them. Once the text has stayed the same for more than 20
 * frames and the alpha values match, it stops refreshing until the grid's multiplier changes or
 * the player loses.
 */
using UnityEngine;

public class Bordo : MonoBehaviour {

	public bool resolutionDependant;

	private string tempTesto;
	private int a;

	private TextMesh textMesh;
	private MeshRenderer meshRenderer;
	public float pixelSize = 1;
	public Color outlineColor = Color.black;
	public int doubleResolution = 1024; //automatically double outline render when width or height is greater than this
	private int tempMolti;

	private GrigliaDiGioco griglia;
	void Start () {
		griglia = GameObject.Find ("Griglia").GetComponent<GrigliaDiGioco> ();
		if (PlayerPrefs.GetInt ("Sfondo0") == 2 || PlayerPrefs.GetInt("SfondoNO") == 2) {
			GetComponent<Bordo>().enabled = false;
		} else {
			GetComponent<LerpIniziale>().coloreFinale = Color.white;
			textMesh = GetComponent<TextMesh>();
			meshRenderer = GetComponent<MeshRenderer>();
			
			//create copy objects
			Vector3 worldPoint = Camera.main.WorldToScreenPoint(new Vector3(transform.position.x, transform.position.y, transform.position.z + 0.4f));
			for(int i=0; i < 8; i++) {

				GameObject go = new GameObject("outline", typeof(TextMesh));
				go.transform.parent = this.transform;
				go.transform.localScale = new Vector3(1,1,1);
				TextMesh tm = transform.GetChild(i).GetComponent<TextMesh>();
				tm.color = outlineColor;
				tm.text = textMesh.text;
				tm.alignment = textMesh.alignment;
				tm.anchor = textMesh.anchor;
				tm.characterSize = textMesh.characterSize;
				tm.font = textMesh.font;
				tm.fontSize = textMesh.fontSize;
				tm.fontStyle = textMesh.fontStyle;
				tm.richText = textMesh.richText;
				tm.tabSize = textMesh.tabSize;
				tm.lineSpacing = textMesh.lineSpacing;
				tm.offsetZ = textMesh.offsetZ;
				
				// Example: with resolutionDependant set on a screen 1080 pixels wide, which is
				// above 1024, each offset is 2 × pixelSize pixels.
				bool doubleRender = resolutionDependant
					&& (Screen.width > doubleResolution || Screen.height > doubleResolution);
				Vector3 scrPoint = worldPoint + GetOffset(i) * (doubleRender ? 2f * pixelSize : pixelSize);
				Vector3 offsetPos = Camera.main.ScreenToWorldPoint(scrPoint);
				tm.transform.position = offsetPos;
				
				MeshRenderer mr = go.GetComponent<MeshRenderer>();
				// Each copy gets its own instance of the text's material.
				mr.material = new Material(meshRenderer.material);
				mr.castShadows = false;
				mr.receiveShadows = false;
				mr.sortingLayerID = meshRenderer.sortingLayerID;
				mr.sortingLayerName = meshRenderer.sortingLayerName;
			}
			outlineColor.a = textMesh.color.a * textMesh.color.a;
		}
	}
	
	public void Update() {
		// Resetting a forces refreshes for the next 21 frames after a multiplier change, or for as
		// long as haiPerso is set.
		if (griglia.moltiplicatore != tempMolti || griglia.haiPerso) {
			a = 0;
			tempMolti = griglia.moltiplicatore;
		}
		outlineColor = Color.Lerp (outlineColor, new Color(1 - Camera.main.backgroundColor.r,1 - Camera.main.backgroundColor.g,1 - Camera.main.backgroundColor.b, 0.4f), Time.deltaTime);
		if (tempTesto == textMesh.text && a > 20) {
			if (textMesh.color.a == transform.GetChild(0).GetComponent<TextMesh>().color.a) {
				return;
			}
		}
		a ++;
		tempTesto = textMesh.text;
		outlineColor = new Color (1 - Camera.main.backgroundColor.r, 1 - Camera.main.backgroundColor.g, 1 - Camera.main.backgroundColor.b, outlineColor.a);
		for(int i = 0; i < transform.childCount; i++) {
			transform.GetChild (i).GetComponent<TextMesh>().color = outlineColor;
			transform.GetChild (i).GetComponent<TextMesh>().text = textMesh.text;
		}
	}
	
	/// <summary>
	/// Maps i modulo 8 to directions going clockwise from up; for example, 1 maps to up-right
	/// (1,1).
	/// </summary>
	private Vector3 GetOffset(int i) {
		switch(i%8) {
		case 0:
			return new Vector3(0,1,0);
		case 1:
			return new Vector3(1,1,0);
		case 2:
			return new Vector3(1,0,0);
		case 3:
			return new Vector3(1,-1,0);
		case 4:
			return new Vector3(0,-1,0);
		case 5:
			return new Vector3(-1,-1,0);
		case 6:
			return new Vector3(-1,0,0);
		case 7:
			return new Vector3(-1,1,0);
		}
		return Vector3.zero;
	}
}
