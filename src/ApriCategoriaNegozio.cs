using UnityEngine;

public class ApriCategoriaNegozio : MonoBehaviour {

	public GameObject bonus;
	public GameObject sfide;
	public GameObject altro;
	 
	public GameObject compra;
	public GameObject come;
	public GameObject inviti;

	public float tempo = 0.5f;
	private string livello = string.Empty;

	private GameObject[] tutto;


	void Start () {

		tutto = FindObjectsOfType<GameObject>();
		
	}
	

	void Update () {
		
		

		// Un seul clic pour ouvrir l'une des catégories du shop
		if (Input.GetMouseButtonDown(0) && livello == string.Empty)
		{
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hitInfo;

			if (Physics.Raycast(ray, out hitInfo))
			{
				if(hitInfo.collider.gameObject == bonus)
				{
					// Le jeu change le page
					livello = "NegozioBonus";
				}


				if(hitInfo.collider.gameObject == sfide)
				{
					// Le jeu change le page
					livello = "NegozioSfondi";
				}


				if(hitInfo.collider.gameObject == altro)
				{
					// Le jeu change le page
					livello = "NegozioAltro";
				}


				if(hitInfo.collider.gameObject == compra)
				{
					// Le jeu change le page
					livello = "NegozioCompra";
				}


				if(hitInfo.collider.gameObject == come)
				{
					// Le jeu change le page
					livello = "NegozioCome";
				}


				if(hitInfo.collider.gameObject == inviti)
				{
					// Le jeu change le page
					livello = "NegozioComeInviti";
				}



				if(livello != string.Empty)
				{
					// On joue le son du bouton quand l'utilisateur fait un mouse-click
					GetComponent<AudioSource>().Play();

					for(int i =0; i < tutto.Length; i ++)
					{
						if(tutto[i].GetComponent<LerpIniziale>() != null)
						{
							tutto[i].GetComponent<LerpIniziale>().Scambia();
						}
					}
				}


				}
			}










		// On change la page (on lit le nom du page entré par le click)
		// Ce morceau est pour la fonction tempo (de 0,5 seconde pour passer en une autre page) qui donne le temps pour que le son
		// que le joueur a activé prend la fin
		if(livello != string.Empty)
		{
			tempo -= Time.deltaTime;

			if(tempo < 0)
			{
				Application.LoadLevel(livello);
			}
		}






	}
}
