/*
 * A scene component whose Start method takes no action.
 */
using UnityEngine;
public class SimpleAddEdgeBugFixToScene : MonoBehaviour
{
	public void Start()
	{
	}
}
