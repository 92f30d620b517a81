using UnityEngine;

/// <summary>
/// Colours shared by the scene's materials, such as the characters' outline.
/// </summary>
public class ColorManager : MonoBehaviour
{
	public static ColorManager instance;

	public Color characterOutlineColor;

	public void Awake()
	{
		instance = this;
	}
}
