/*
 * Shows the button only when GameManager.Instance allows online mode, checked once in Start. If no
 * button is assigned, it uses the GenericButton on the same object.
 */
using UnityEngine;

public class DisableButtonIfNotAllowedOnline : MonoBehaviour
{
	public GenericButton button;

	public void Awake()
	{
		if (button == null)
		{
			button = GetComponent<GenericButton>();
		}
	}

	public void Start()
	{
		if (GameManager.Instance.allowOnlineMode)
		{
			button.gameObject.SetActive(value: true);
		}
		else
		{
			button.gameObject.SetActive(value: false);
		}
	}
}
