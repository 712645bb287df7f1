/*
 * Displays one chance value of the GrigliaDiGioco on griglia as a percent label, chosen by
 * whichever flag is ticked. It tints the label coloreAugg once the value differs from percBase.
 * The value is re-read every frame, so the label follows the grid. The tint is never reset, so it
 * stays after the value returns to percBase. If several flags are ticked, each block overwrites
 * the text and the last one in this order wins.
 */
using UnityEngine;

public class Percentuale : MonoBehaviour {
	/// <summary>
	/// The starting value for this label; any other value counts as changed and triggers the tint.
	/// </summary>
	public int percBase;
	public GameObject griglia;
	public bool riga;
	public bool col;
	public bool x2;
	public bool carro;
	public bool tutto;
	public bool quad;
	public bool nuke;
	public bool meno;
	public bool uno;
	public bool quattro;
	public bool otto;
	/// <summary>
	/// Holds the value just read, used only for the comparison with percBase.
	/// </summary>
	int temp;
	public Color coloreAugg;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (riga)
		{
			temp = griglia.GetComponent<GrigliaDiGioco>().possibilitaRiga;
			if(temp!=percBase)
			{
				GetComponent<TextMesh>().color=coloreAugg;
			}
			GetComponent<TextMesh>().text=griglia.GetComponent<GrigliaDiGioco>().possibilitaRiga+"%";
		}
		if (col)
		{
			temp = griglia.GetComponent<GrigliaDiGioco>().possibilitaColonna;
			if(temp!=percBase)
			{
				GetComponent<TextMesh>().color=coloreAugg;
			}
			GetComponent<TextMesh>().text=griglia.GetComponent<GrigliaDiGioco>().possibilitaColonna+"%";
		}
		if (tutto)
		{
			temp = griglia.GetComponent<GrigliaDiGioco>().possibilitaTutto;
			if(temp!=percBase)
			{
				GetComponent<TextMesh>().color=coloreAugg;
			}
			GetComponent<TextMesh>().text=griglia.GetComponent<GrigliaDiGioco>().possibilitaTutto+"%";
		}
		// The x2 flag shows possibilitaMolti.
		if (x2)
		{
			temp = griglia.GetComponent<GrigliaDiGioco>().possibilitaMolti;
			if(temp!=percBase)
			{
				GetComponent<TextMesh>().color=coloreAugg;
			}
			GetComponent<TextMesh>().text=griglia.GetComponent<GrigliaDiGioco>().possibilitaMolti+"%";
		}
		if (carro)
		{
			temp = griglia.GetComponent<GrigliaDiGioco>().possibilitaCarro;
			if(temp!=percBase)
			{
				GetComponent<TextMesh>().color=coloreAugg;
			}
			GetComponent<TextMesh>().text=griglia.GetComponent<GrigliaDiGioco>().possibilitaCarro+"%";
		}
		if (nuke)
		{
			temp = griglia.GetComponent<GrigliaDiGioco>().possibilitaNuke;
			if(temp!=percBase)
			{
				GetComponent<TextMesh>().color=coloreAugg;
			}
			GetComponent<TextMesh>().text=griglia.GetComponent<GrigliaDiGioco>().possibilitaNuke+"%";
		}
		if (quad)
		{
			temp = griglia.GetComponent<GrigliaDiGioco>().possibilitaQuad;
			if(temp!=percBase)
			{
				GetComponent<TextMesh>().color=coloreAugg;
			}
			GetComponent<TextMesh>().text=griglia.GetComponent<GrigliaDiGioco>().possibilitaQuad+"%";
		}
		if (meno)
		{
			temp = griglia.GetComponent<GrigliaDiGioco>().possibilitaMeno;
			if(temp!=percBase)
			{
				GetComponent<TextMesh>().color=coloreAugg;
			}
			GetComponent<TextMesh>().text=griglia.GetComponent<GrigliaDiGioco>().possibilitaMeno+"%";
		}
		if (uno)
		{
			temp = griglia.GetComponent<GrigliaDiGioco>().possibilitaUno;
			if(temp!=percBase)
			{
				GetComponent<TextMesh>().color=coloreAugg;
			}
			GetComponent<TextMesh>().text=griglia.GetComponent<GrigliaDiGioco>().possibilitaUno+"%";
		}
		if(quattro)
		{
			temp = griglia.GetComponent<GrigliaDiGioco>().possibilitaQuattro;
			// possibilitaQuattro also keeps its normal colour at 0, 3 and 8. With percBase 5, a
			// value of 8 stays uncoloured while 6 is tinted.
			if(temp!=percBase  && temp!=0 && temp!=3 && temp!=8 )
			{
				GetComponent<TextMesh>().color=coloreAugg;
			}
			GetComponent<TextMesh>().text=griglia.GetComponent<GrigliaDiGioco>().possibilitaQuattro+"%";
		}
		if(otto)
		{
			temp = griglia.GetComponent<GrigliaDiGioco>().possibilitaOtto;
			// possibilitaOtto keeps its normal colour at 0 and 3 as well as at percBase.
			if(temp!=3 && temp !=0 && temp!=percBase)
			{
				GetComponent<TextMesh>().color=coloreAugg;
			}
			GetComponent<TextMesh>().text=griglia.GetComponent<GrigliaDiGioco>().possibilitaOtto+"%";
		}
	}
}
