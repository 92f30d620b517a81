/*
 * Holds a volumetric camera component and the player manager, and has no methods.
 */
using UnityEngine;

public class HXVolumetricListenToSettings : MonoBehaviour
{
	public HxVolumetricCamera volumeScript;

	public PlayerManager manager;
}
