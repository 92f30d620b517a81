/*
 * Holds inspector references to a player manager and an escape input action, with no behaviour.
 */
using UnityEngine;

public class EscapeToMenu : MonoBehaviour
{
	public PlayerManager manager;

	public InputActionScriptableObject EscapeAction;
}
