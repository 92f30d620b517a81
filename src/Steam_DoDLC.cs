/*
 * Holds a PlayerManager reference and a Steamworks AuthTicket, with no methods.
 */
using Steamworks;
using UnityEngine;

public class Steam_DoDLC : MonoBehaviour
{
	public PlayerManager manager;

	public AuthTicket photonTicket;
}
