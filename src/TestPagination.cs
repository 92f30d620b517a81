/*
 * Logs a trace of leaderboard pagination in pages of 20, driven by three inspector counts. Below
 * 20 entries it logs the indexes from listItemCount to leaderboardCount - 1. Otherwise it logs the
 * first listItemCount indexes, whether playerCount divides by 20, and one zero-padded label per
 * full page. Example: playerCount 45 logs "page 001" and "page 002".
 */
using UnityEngine;

public class TestPagination : MonoBehaviour
{
	public int listItemCount;

	public int leaderboardCount;

	public int playerCount;

	public void Start()
	{
		int num = 20;
		Debug.Log("====== Leaderboard Viewer: Begin DisplaySteamRankings ======");
		if (leaderboardCount < num)
		{
			Debug.Log("1");
			Debug.Log("leaderboardCount " + leaderboardCount);
			for (int i = 0; i < leaderboardCount; i++)
			{
				if (i >= listItemCount)
				{
					Debug.Log("leaderboardListItem " + i);
				}
			}
		}
		else
		{
			Debug.Log("2");
			Debug.Log("leaderboardCount " + leaderboardCount);
			if (playerCount % 20 == 0)
			{
				Debug.Log("3");
			}
			else
			{
				Debug.Log("4");
			}
			for (int j = 0; j < listItemCount; j++)
			{
				Debug.Log("leaderboardListItem " + j);
			}
			Debug.Log("pagination");
			if (playerCount % 20 == 0)
			{
				Debug.Log("5");
			}
			else
			{
				Debug.Log("6");
			}
			Debug.Log("pages " + playerCount / 20);
			Debug.Log("pagecount " + leaderboardCount / 20);
			for (int k = 0; k < playerCount / 20; k++)
			{
				Debug.Log("page " + (k + 1).ToString("D3"));
			}
		}
		Debug.Log("====== Leaderboard Viewer: End DisplaySteamRankings ======");
	}
}
