/*
 * A UI button that sets its hover and selected flags from event-system pointer callbacks and its
 * selection methods, and recolours its Image every frame from those flags. Colours come from the
 * editor palette in central.UI through RecolorButton, unless overrideNormalColor or
 * overrideAllColor keep the colours set on the button; isDisabled swaps in its own set. A click
 * runs three listeners in order, and OnDisable and OnDestroy clear the flags.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
public class LEV_CustomButton : MonoBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerExitHandler, IPointerClickHandler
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

	/// <summary>
	/// The interactable property reads and writes this flag. While it is false, Update shows
	/// isDisabled_normalColor and clears the flags, and hover and click events are ignored.
	/// </summary>
	public bool isInteractable;

	public GraphicRaycaster Raycaster;

	public PointerEventData PointerEventData;

	public EventSystem EventSystem;

	/// <summary>
	/// Runs on a click, after onClick and event_Click; tools set it to what the button does.
	/// </summary>
	public UnityAction clickAction;

	public UnityEvent event_Click = new UnityEvent();

	/// <summary>
	/// The icon image; imageBackup, when set, is the sprite it shows.
	/// </summary>
	public Image targetImage;

	public Sprite imageBackup;

	/// <summary>
	/// Marks the button of the active tool. buttonLerper moves toward 1 while it is active and
	/// toward baseButtonLerpLevel otherwise.
	/// </summary>
	public bool recolor;

	public float buttonLerper;

	public float baseButtonLerpLevel;

	/// <summary>
	/// The button's child objects by name, such as "highlight".
	/// </summary>
	public Dictionary<string, GameObject> obj = new Dictionary<string, GameObject>();

	public bool interactable
	{
		get
		{
			return isInteractable;
		}
		set
		{
			isInteractable = value;
		}
	}

	public void Awake()
	{
		foreach (Transform child in transform)
		{
			// Children are keyed by name, so when two children share a name the later one is kept.
			obj[child.name] = child.gameObject;
		}
		if (central == null)
		{
			central = Object.FindFirstObjectByType<LEV_LevelEditorCentral>();
		}
		RecolorButton();
	}

	public void Start()
	{
		buttonImage = GetComponent<Image>();
		// Start expects an Image on this object; Awake's RecolorButton may already have found it.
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
		// Removes itself from central.Cursor's button list, then drops every listener and colour.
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
		if (imageBackup != null)
		{
			targetImage.sprite = imageBackup;
		}
		if (!isInteractable)
		{
			buttonImage.color = isDisabled_normalColor;
			ResetAllBools();
			return;
		}
		// Leaving the button also drops a held click.
		if (!isHover)
		{
			isClick = false;
		}
		if (!isClick)
		{
			if (isHover)
			{
				// The hovered colour is chosen in this order: selected, disabled hover, clickColor
				// when hoverColorAppliesToClickColor is set, hoverColor under overrideAllColor,
				// then the palette's hover colour.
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
				// Without an override, RecolorButton first takes the palette's colours, then the
				// hover colour is shown.
				RecolorButton();
				buttonImage.color = hoverColor;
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
			// The idle colour is painted first, and RecolorButton then repaints it from the
			// palette unless overrideNormalColor is set.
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
		// This reset is reached only by paths that did not return earlier: an idle button with no
		// selection, disable or override, or a held button without overrides.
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
		// A pointer entering a non-interactable button is not recorded, while leaving always
		// clears hover.
		if (isInteractable)
		{
			isHover = true;
		}
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		isHover = false;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (isInteractable)
		{
			onClick.Invoke();
			event_Click.Invoke();
			clickAction?.Invoke();
		}
	}

	/// <summary>
	/// Shows the button highlighted, or not.
	/// </summary>
	public void TurnOn(bool on)
	{
		isSelected = on;
	}

	/// <summary>
	/// Colours the button at once instead of waiting for the next Update.
	/// </summary>
	public void InstantHover()
	{
		isHover = true;
		buttonImage.color = hoverColor;
	}

	public void OnDisable()
	{
		// A hidden button is no longer hovered, held or selected.
		ResetAllBools();
	}
}
