using System;

/// <summary>
/// Message carrying a player's game difficulty; with doCheck the receiver checks it against its own.
/// </summary>
[Serializable]
public class Message_d_OnlinePlayerSetDifficulty
{
	public int difficulty;

	public bool doCheck;

	public Message_d_OnlinePlayerSetDifficulty(int difficulty)
	{
		this.difficulty = difficulty;
	}
}
