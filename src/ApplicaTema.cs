using UnityEngine;

public class ApplicaTema : MonoBehaviour {

	// Thème sombre
	public GameObject si;

	// Thème clair
	public GameObject no;

	// Pour fonction momentanée
	private bool preso;
	public float attesa;




	private GameObject[] tutto;


	void Start () {
		tutto = FindObjectsOfType<GameObject>();
	}


	void Update () {
		// Un clic simple, pour entrer dans une option
		if (Input.GetMouseButton(0) && !preso)
		{

			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hitInfo;

			if (Physics.Raycast(ray, out hitInfo))
			{
				// Si l'option est PAS en chargement de l'entrée (preso), et que l'utilisateur le mouse-click
				// exactement sur le bouton [Sim]
				if(hitInfo.collider.gameObject == si)
				{
					// L'utilisateur a choisit d'avoir le thème sombre dans l'application
					
					// Ce morceau est pour la fonction attesa (avant de passer en une autre page) qui donne le temps
					// pour qu'on termine le lerp du switch de couleur
					preso = true;
					

					// On passe en mode foncé avec un changement de couleur sur la camera touchée

					// On change a couleur final du background
					Camera.main.GetComponent<LerpInizialeColoreCamera>().coloreFinale = new Color( 0.039f, 0.039f, 0.039f );
					// On change la vitesse touchée en 0.5
					Camera.main.GetComponent<LerpInizialeColoreCamera>().velocitas = 0.5f;
					// On s'assure de commencer avec le t = 0
					Camera.main.GetComponent<LerpInizialeColoreCamera>().t = 0.0f;


					// On place dans la mémoire la donnée que active le thème sombre
					PlayerPrefs.SetString( "TemaAttivato", "Scuro" );

					for(int i =0; i < tutto.Length; i ++)
					{
						if(tutto[i].GetComponent<LerpIniziale>() != null)
						{
							tutto[i].GetComponent<LerpIniziale>().Scambia();
						}
					}





				}

				// On passe en mode clair
				if(hitInfo.collider.gameObject == no)
				{
					// Ce morceau est pour la fonction attesa (avant de passer en une autre page) qui donne le
					// temps pour qu'on termine le lerp du switch de couleur
					preso = true;

					// On place dans la mémoire la donnée que active le thème clair
					PlayerPrefs.SetString( "TemaAttivato", "Chiaro" );
					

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



		if(preso == true)
		{
			attesa -= Time.deltaTime;
		}
		if(attesa < 0)
		{
			// On charge de nouveau le menu inicial
			Application.LoadLevel("MenuIniziale");
		}

	}
}
