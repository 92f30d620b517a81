using UnityEngine;

public class CameraSkyboxInterface : MonoBehaviour
{
	public void Awake()
	{
	}

	public void SkyboxChanged()
	{
	}

	public SkyboxManager skybox;

	public HxVolumetricCamera volume;

	/// <summary>
	/// Plain delegate, unlike the serialized UnityEvent on SkyboxManager.
	/// </summary>
	public UnityEngine.Events.UnityAction Action_SkyboxChanged;
}
