// Stand-in for the link to the game server, which is not here: each message sent is kept, in
// order, and its type logged.
using System.Collections.Generic;
using UnityEngine;

public class NetworkSystem
{
	public static readonly NetworkSystem Instance = new NetworkSystem();
	public readonly List<object> SentMessages = new List<object>();

	public void SendMessage(object msg)
	{
		SentMessages.Add(msg);
		Debug.Log("SendMessage " + msg.GetType().Name);
	}
}
