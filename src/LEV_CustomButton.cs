using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Image-based button that colours itself from the editor UI palette and tracks hover, click and
/// selected state.
/// </summary>
[RequireComponent(typeof(RectTransform))]
public class LEV_CustomButton : MonoBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerExitHandler
{
	public LEV_LevelEditorCentral central;

	public EventTrigger trigger;

	public Image buttonImage;

	public bool overrideNormalColor;

	public bool overrideAllColor;

	public bool hoverColorAppliesToClickColor;

	public Color normalColor;

	public Color hoverColor;

	public Color clickColor;

	public Color selectedColor;

	public bool isDisabled;

	public Color isDisabled_normalColor;

	public Color isDisabled_hoverColor;

	public Color isDisabled_clickColor;

	public Color isDisabled_selectedColor;

	public UnityEvent onClick;

	public UnityEvent onHoverEnter;

	public UnityEvent onHoverExit;

	public bool isClick;

	public bool isHover;

	public bool isSelected;

	public bool isInteractable;

	public GraphicRaycaster Raycaster;

	public PointerEventData PointerEventData;

	public EventSystem EventSystem;

	public void Awake()
	{
		if (central == null)
		{
			central = Object.FindFirstObjectByType<LEV_LevelEditorCentral>();
		}
		// Recolouring at Awake can fall back to the central UI palette before Start sets the image
		// colour.
		RecolorButton();
	}

	public void Start()
	{
		buttonImage = GetComponent<Image>();
		buttonImage.color = normalColor;
	}

	public void RecolorButton()
	{
		if (central == null)
		{
			central = Object.FindFirstObjectByType<LEV_LevelEditorCentral>();
		}
		if (!buttonImage)
		{
			buttonImage = GetComponent<Image>();
		}
		// Without an Image component, recolouring does nothing.
		if (!(buttonImage == null))
		{
			if (overrideNormalColor)
			{
				buttonImage.color = normalColor;
			}
			else if (isDisabled)
			{
				normalColor = isDisabled_normalColor;
				buttonImage.color = normalColor;
			}
			else
			{
				// The default colours are copied from central.UI each time, so changes to the
				// palette carry over.
				normalColor = central.UI.normalColor;
				hoverColor = central.UI.hoverColor;
				clickColor = central.UI.clickColor;
				selectedColor = central.UI.selectedColor;
				buttonImage.color = normalColor;
			}
		}
	}

	public void OnDestroy()
	{
		// The button is unregistered from the cursor so that a destroyed button no longer counts
		// as hovered.
		central.Cursor.UnRegisterButton(this);
		ResetAllBools();
		onClick.RemoveAllListeners();
		onHoverEnter.RemoveAllListeners();
		onHoverExit.RemoveAllListeners();
		normalColor = default(Color);
		hoverColor = default(Color);
		clickColor = default(Color);
		selectedColor = default(Color);
	}

	public void SetToDefaultColor()
	{
		overrideAllColor = false;
		overrideNormalColor = false;
		RecolorButton();
	}

	public void Update()
	{
		// A non-interactable button shows the disabled colour and drops all state every frame.
		if (!isInteractable)
		{
			buttonImage.color = isDisabled_normalColor;
			ResetAllBools();
			return;
		}
		// Moving off the button cancels a click.
		if (!isHover)
		{
			isClick = false;
		}
		if (!isClick)
		{
			if (isHover)
			{
				if (isSelected)
				{
					buttonImage.color = selectedColor;
					return;
				}
				if (isDisabled)
				{
					buttonImage.color = isDisabled_hoverColor;
					return;
				}
				if (hoverColorAppliesToClickColor)
				{
					buttonImage.color = clickColor;
					return;
				}
				if (overrideAllColor)
				{
					buttonImage.color = hoverColor;
					return;
				}
				// Without an override, the colour is set and then RecolorButton runs again, which
				// sets normalColor back.
				buttonImage.color = hoverColor;
				RecolorButton();
				return;
			}
			if (isSelected)
			{
				buttonImage.color = selectedColor;
				return;
			}
			if (isDisabled)
			{
				buttonImage.color = isDisabled_normalColor;
				return;
			}
			if (overrideAllColor)
			{
				buttonImage.color = normalColor;
				return;
			}
			buttonImage.color = normalColor;
			RecolorButton();
		}
		else
		{
			if (isSelected)
			{
				buttonImage.color = selectedColor;
				return;
			}
			if (isDisabled)
			{
				buttonImage.color = isDisabled_clickColor;
				return;
			}
			if (isHover)
			{
				buttonImage.color = clickColor;
			}
			else
			{
				buttonImage.color = normalColor;
			}
			if (overrideAllColor || overrideNormalColor)
			{
				return;
			}
		}
		// Releasing the left mouse button clears hover, click and selected state.
		if (Input.GetMouseButtonUp(0))
		{
			ResetAllBools();
		}
	}

	public void ResetAllBools()
	{
		isClick = false;
		isHover = false;
		isSelected = false;
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		// Hover is only taken up while the button is interactable; exit always clears it.
		if (isInteractable)
		{
			isHover = true;
		}
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		isHover = false;
	}

	public void OnDisable()
	{
	}
}
