using UnityEngine;

public class CameraSkyboxInterface : MonoBehaviour
{
	public void Awake()
	{
		Action_SkyboxChanged = SkyboxChanged;
		skybox.skyboxChanged.AddListener(Action_SkyboxChanged);
	}

	/// <summary>
	/// The camera's volumetric light is on where the new skybox has a volumetric density.
	/// </summary>
	public void SkyboxChanged()
	{
		volume.enabled = skybox.profiles[skybox.current].HX_Density > 0f;
	}

	public SkyboxManager skybox;

	public HxVolumetricCamera volume;

	/// <summary>
	/// Plain delegate, unlike the serialized UnityEvent on SkyboxManager.
	/// </summary>
	public UnityEngine.Events.UnityAction Action_SkyboxChanged;
}
