using UnityEngine;

/// <summary>
/// The one menu component of type T in the scenes, found on first use and again once destroyed.
/// </summary>
public static class MenuSingleton<T> where T : Object
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = Object.FindObjectOfType<T>();
			}
			return instance;
		}
	}
}
