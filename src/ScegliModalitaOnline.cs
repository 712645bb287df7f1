/*
 * Runs the online mode menu. Start clears the shared MultiplayerController flags, registers this
 * object as its lobby listener and activates Google Play Games with an invitation callback. A
 * click on veloce starts a delayed load of the Online scene. A click on invita opens the
 * invitation screen for one opponent, and a click on guardaInviti opens the invitation inbox; each
 * sets the controller's invito and invitato flags to match. Each frame the text mesh mirrors the
 * controller's stato string.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;

public class ScegliModalitaOnline : MonoBehaviour, MPLobbyListener
{
	string livello = string.Empty;
	public GameObject veloce;
	public GameObject invita;
	public GameObject guardaInviti;
	GameObject[] tutto;
	public GameObject testo;
	public float timer = 0.5f;
	public bool invito;
	Invitation mIncomingInvitation;

	// Use this for initialization
	void Start ()
	{
		MultiplayerController.Instance.stato = string.Empty;
		MultiplayerController.Instance.lobbyListener = this;
		MultiplayerController.Instance.invitato = false;
		MultiplayerController.Instance.invito = false;
		tutto = GameObject.FindObjectsOfType<GameObject>();
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
			.WithInvitationDelegate(OnInvitationReceived)
			.Build();

		PlayGamesPlatform.InitializeInstance(config);
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();
	}
	
	// Update is called once per frame
	void Update ()
	{

		testo.GetComponent<TextMesh>().text = MultiplayerController.Instance.stato;

		// The countdown starts only after a level name is set. Because timer is never reset,
		// LoadLevel is called on every frame after it expires until the scene changes.
		if(livello != string.Empty)
		{
			timer -= Time.deltaTime;
		}

		if(timer < 0)
		{
			Application.LoadLevel(livello);
		}

		if(Input.GetMouseButtonDown(0))
		{
			Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			if(Physics.Raycast(r,out hit))
			{
				if(hit.collider.gameObject == veloce)
				{
					// The object list is queried again at click time, so objects created after
					// Start are faded as well.
					tutto = GameObject.FindObjectsOfType<GameObject>();

					for (int i = 0; i < tutto.Length; i++) 
					{
						if(tutto[i].GetComponent<LerpIniziale>() != null){ tutto[i].GetComponent<LerpIniziale>().Scambia();}
					}

					livello = "Online";
					if(GetComponent<AudioSource>() != null){GetComponent<AudioSource>().Play();}

					MultiplayerController.Instance.invito = false;
					MultiplayerController.Instance.invitato = false;
					// Any open real-time room is left before the quick-match scene takes over.
					PlayGamesPlatform.Instance.RealTime.LeaveRoom();
				}

				if(hit.collider.gameObject == invita)
				{
					PlayGamesPlatform.DebugLogEnabled = true;
					PlayGamesPlatform.Activate();
					// Asks for exactly one opponent (minimum and maximum 1) with variant 0, and
					// MultiplayerController receives the room callbacks.
					PlayGamesPlatform.Instance.RealTime.CreateWithInvitationScreen(1,1,0,MultiplayerController.Instance);

					// A Lingua value that matches neither language leaves the status text as it
					// was.
					if(PlayerPrefs.GetInt("Lingua") == (int)LANGUAGE.ITALIAN)
					{
						MultiplayerController.Instance.ShowMPStatus("Attendi...");
					}

					if(PlayerPrefs.GetInt("Lingua") == (int)LANGUAGE.ENGLISH)
					{
						MultiplayerController.Instance.ShowMPStatus("Wait...");
					}

					MultiplayerController.Instance.invito = true;
					MultiplayerController.Instance.invitato = false;
				}

				if(hit.collider.gameObject == guardaInviti)
				{
					MultiplayerController.Instance.invitato = true;
					MultiplayerController.Instance.invito = false;
					// Giochiamo con un amico
					PlayGamesPlatform.Instance.RealTime.AcceptFromInbox(MultiplayerController.Instance);

					if(PlayerPrefs.GetInt("Lingua") == (int)LANGUAGE.ITALIAN)
					{
						MultiplayerController.Instance.ShowMPStatus("Attendi...");
					}
					
					if(PlayerPrefs.GetInt("Lingua") == (int)LANGUAGE.ENGLISH)
					{
						MultiplayerController.Instance.ShowMPStatus("Wait...");
					}
				}
			}
		}
	}

	/// <summary>
	/// Both branches accept the invitation and load SchermataOnline, so shouldAutoAccept does not
	/// change the outcome.
	/// </summary>
	public void OnInvitationReceived(Invitation invitation, bool shouldAutoAccept)
	{
		if(shouldAutoAccept)
		{
			PlayGamesPlatform.Instance.RealTime.AcceptInvitation(invitation.InvitationId,
			                                                     MultiplayerController.Instance);
			Application.LoadLevel("SchermataOnline");
			// accept it!
		}
		else
		{
			PlayGamesPlatform.Instance.RealTime.AcceptInvitation(invitation.InvitationId,
			                                                     MultiplayerController.Instance);
			Application.LoadLevel("SchermataOnline");
		}
	}

	/// <summary>
	/// These methods are empty only to satisfy MPLobbyListener; the status shown on screen comes
	/// from stato, which Update reads.
	/// </summary>
	public void SetLobbyStatusMessage(string message)
	{
	}

	public void HideLobby()
	{
	}
}
