using System.Collections.Generic;
using ZeepkistClient;

/// <summary>
/// A playlist change: new levels, the current and next index, random order or a new shuffle.
/// When connected to a server the indices are sent to it as well.
/// </summary>
public class OnlineZeeplevelRequest : ZeepkistNetworkRequest
{
	public List<OnlineZeeplevel> levels;
	public int CurrentLevelIndex;
	public int NextLevelIndex;
	public bool IsRandom;
	public bool shuffleNeedeed;

	public void SetLevels(List<OnlineZeeplevel> zeeplevels, int currentIndex, int nextIndex)
	{
		levels = zeeplevels;
		CurrentLevelIndex = currentIndex;
		NextLevelIndex = nextIndex;
	}

	public override void Send(LobbyRequestReceiver receiver)
	{
		ZeepkistNetwork.SendLobbyPlaylistToServer(CurrentLevelIndex, NextLevelIndex);
		base.Send(receiver);
	}
}
