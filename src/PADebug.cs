/*
 * Writes messages to Unity's console log. The two-argument form puts the sender's text and a colon
 * before the message.
 */
using UnityEngine;

public static class PADebug
{
	public static void Log( string message )
	{
		Debug.Log( message );
	}

	public static void Log( object sender, string message )
	{
		Debug.Log( sender + ": " + message );
	}
}
