using UnityEngine;

/// <summary>
/// Editor camera state; areWeSaving is set while a thumbnail screenshot is being taken.
/// </summary>
public class LEV_CamManager : MonoBehaviour
{
	public bool areWeSaving;
}
