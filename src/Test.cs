/*
 * On the first frame only, builds a byte message from a 1, a MessageType.NOME byte and an
 * ASCII-encoded name. It then decodes the message and strips the two header characters, logging
 * the name on its own.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class Test : MonoBehaviour {

	List<byte> _updateMessage;

	bool fatto;

	void Start () {
		_updateMessage = new List<byte>( 4 * 4 );
	}

	void Update () {
		if (!fatto)
		{
			string daInviare = "MARIO BIANCHI";
			_updateMessage.Add( 1 );
			_updateMessage.Add( (byte)MessageType.NOME );
			byte[] bytes = _updateMessage.ToArray();
			byte[] a = Encoding.ASCII.GetBytes (daInviare);
			byte[] combinedFront = new byte[bytes.Length + a.Length];
			System.Array.Copy(bytes, 0, combinedFront, 0, bytes.Length);      
			System.Array.Copy(a, 0, combinedFront, bytes.Length, a.Length);

			string ascii = string.Empty;
			ascii = Encoding.ASCII.GetString (combinedFront);
			ascii = ascii.Remove(0,2);
			Debug.Log(ascii);

			fatto = true;
		}
	}
}
