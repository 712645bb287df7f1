/*
 * While active, sends a restart message to all other players of the real-time Play Games match
 * every frame and marks the opponent not ready. After 0.3 seconds it clears the opponent's ready
 * and in-game flags and loads the SchermataOnline scene.
 */
using UnityEngine;
using GooglePlayGames;
using System.Collections.Generic;

public class RiavviaPartitaOnline : MonoBehaviour {
	
	
	private List<byte> _updateMessage;

	// Use this for initialization
	void Start () {
		_updateMessage = new List<byte>(20);
	}
	float timer = 0.3f;
	// Update is called once per frame
	void Update () {

		MultiplayerController.Instance.avversarioPronto = false;
		timer-=Time.deltaTime;
		
		_updateMessage.Clear();
		// The message is 7 bytes: the MessageType.RIAVVIA byte, the byte 65, four bytes of a float
		// and one byte of a bool. BitConverter writes them in machine byte order, and receivers
		// must read them in the same order.
		_updateMessage.Add((byte)MessageType.RIAVVIA);
		_updateMessage.Add((byte)65);
		float uno = 789f;
		bool due = false;
						
		_updateMessage.AddRange(System.BitConverter.GetBytes(uno));	
		_updateMessage.AddRange(System.BitConverter.GetBytes(due));			
		
		byte[] messageToSend = _updateMessage.ToArray();
		// The false argument selects unreliable delivery; resending every frame for 0.3 seconds
		// sends several copies.
		PlayGamesPlatform.Instance.RealTime.SendMessageToAll(false, messageToSend);
		if(timer<0)
		{
			MultiplayerController.Instance.avversarioPronto = false;
			MultiplayerController.Instance.avversarioInGioco = false;
			Application.LoadLevel("SchermataOnline");

		}


	

		
	}
}
