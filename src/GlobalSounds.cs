using UnityEngine;

/// <summary>
/// The scene's shared references for sounds: the loaded level's settings and the interface music.
/// </summary>
public class Global : MonoBehaviour
{
	/// <summary>
	/// Settings of the loaded level that sounds follow.
	/// </summary>
	public class LevelSettings : ScriptableObject
	{
		public float gravity = 1f;
	}

	public static Global reference;

	public LevelSettings levelSettings;

	public AudioSource uiMusic;

	public void Awake()
	{
		reference = this;
	}
}
