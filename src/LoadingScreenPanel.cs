using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The loading screen panel; it shows only outside the main menu scene.
/// </summary>
public class LoadingScreenPanel : MonoBehaviour
{
	public static LoadingScreenPanel of;

	public void Awake()
	{
		of = this;
	}

	public void DoubleCheckWhereWeAre()
	{
		gameObject.SetActive(SceneManager.GetActiveScene().name != Loader.Scene.Main_Menu.ToString());
	}
}
