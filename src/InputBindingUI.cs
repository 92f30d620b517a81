using Rewired;
using Rewired.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Settings screen for rebinding keyboard and joystick controls per player, using a Rewired
/// InputMapper that is recreated on every open.
/// </summary>
public class InputBindingUI : BaseUI
{
	[Header("References")]
	[SerializeField] public TMP_Text SettingsTitle;
	[SerializeField] public TMP_Text PageText;
	[SerializeField] public GameObject PagePanel;
	[SerializeField] public ScrollRect InputBindingScroll;
	[SerializeField] public RectTransform Arrow;
	[SerializeField] public BindingPopup BindingPopup;
	[SerializeField] public ConflictPopup ConflictPopup;
	[SerializeField] public UnappliedSettingsPopup YesNoPopup;
	[SerializeField] public PressButtonPopup PressButtonPopup;
	[SerializeField] public InputCalibrationUI InputCalibrationUI;
	[SerializeField] public float AspectRatio;
	[SerializeField] public InputPlayerScriptableObject[] Players;

	[Header("Buttons")]
	[SerializeField] public GenericButton ResetDefaultsButton;
	[SerializeField] public GenericButton[] ControllerButtons;

	[Header("Prefabs")]
	[SerializeField] public HeaderSettingElement HeaderElement;
	[SerializeField] public ListValueSettingElement ListValueElement;
	[SerializeField] public ToggleSettingElement ToggleElement;
	[SerializeField] public SliderSettingElement SliderElement;
	[SerializeField] public InputSettingElement InputElement;
	[SerializeField] public DoubleInputSettingElement DoubleInputElement;
	[SerializeField] public InputSensitivitySettingElement InputSensitivityElement;
	[SerializeField] public InputVisualizerElement InputVisualizerElement;
	[SerializeField] public ButtonSettingElement CalibrationButtonElement;

	[Header("Colors")]
	[SerializeField] public Color InputButtonColor;
	[SerializeField] public Color InputAxisButtonColor;
	[SerializeField] public Color InputAxisColor;

	public List<RectTransform> ItemRects = new List<RectTransform>();
	public GenericButton[] LastButtons = new GenericButton[4];
	public GenericButton InsideButton;
	public int CurrentPage;
	public int Pages;
	public PlayerManager PlayerManager;
	public InputMapper InputMapper;
	public InputSettingElement CurrentInput;
	public Player CurrentPlayer;
	public bool IsInsidePanel;
	public GenericButton SidePanelButton;
	public InputMapper.ConflictFoundEventData ConflictFoundEventData;
	public InputMapper.Context CurrentContext;
	public Controller LastController;
	public bool Splitscreen;
	public GenericButton ReturnButton;
	public List<Joystick> UsedJoysticks = new List<Joystick>();
	public Menus CurrentMenu;

	/// <summary>
	/// One page a player; a controller coming or going is followed on the screen.
	/// </summary>
	public override void Awake()
	{
		base.Awake();
		Pages = Players.Length - 1;
		ReInput.ControllerConnectedEvent += OnControllerChanged;
		ReInput.ControllerDisconnectedEvent += OnControllerChanged;
	}

	public override void OnOpen()
	{
		InputMapper = new InputMapper();
		// Short listening timeout for the first opening; Setup raises it to 300 once a page is
		// prepared.
		InputMapper.options.timeout = 5;
		// Mouse X and Y are ignored so a small mouse movement is never captured as a binding while
		// waiting for input.
		InputMapper.options.ignoreMouseXAxis = true;
		InputMapper.options.ignoreMouseYAxis = true;
		InputMapper.options.checkForConflicts = true;
		// The screen's handlers follow the new mapper: mapped input rerenders the rows, a conflict
		// opens its popup and the end of listening saves.
		InputMapper.InputMappedEvent += OnInputMapped;
		InputMapper.ConflictFoundEvent += ConflictFoundEvent;
		InputMapper.StoppedEvent += OnStopped;

		RebuildJoystickList();
		InputElement.Joystick = null;
		DoubleInputElement.Joystick = null;

		// More than one managed player selects the splitscreen layout; one or none falls through
		// to the single player layout.
		if (PlayerManager.Players.Count > 1)
		{
			Splitscreen = true;
			IsInsidePanel = false;
			SetupSplitscreenBindings();
		}
		else
		{
			Splitscreen = false;
			IsInsidePanel = false;
			SetupSingleplayerBindings();
		}

	}

	/// <summary>
	/// Collects joysticks that have a map instance for category 0 and layout 0 and are not already
	/// held by a listed player, for use as extra selectable devices.
	/// </summary>
	public void RebuildJoystickList()
	{
		UsedJoysticks.Clear();

		for (int i = 0; i < ReInput.controllers.joystickCount; i++)
		{
			Joystick joystick = ReInput.controllers.GetJoystick(i);
			bool skip = false;

			//Rewired has gotten joysticks without ID's, with ID's of 0 for some reason, so this is to exclude any of those bogus joysticks
			if (string.IsNullOrEmpty(joystick.hardwareIdentifier))
			{
				skip = true;
			}

			//If the joystick contains input mappings, continue as those are what we are working with
			if (ReInput.mapping.GetJoystickMapInstance(joystick, 0, 0) != null)
			{
				// The player check uses joystick index i as the controller slot, so a joystick
				// only counts as taken when a player holds it at the same position.
				for (int j = 0; j < Players.Length; j++)
				{
					int playerId = Players[j].InputPlayer.id;
					int joystickNum = i;

					//If any listed player has a joystick with the same number, skip.
					if (joystick == ReInput.players.GetPlayer(playerId).controllers.GetController<Joystick>(joystickNum))
					{
						skip = true;
						break;
					}

					//If another listed player is already using the joystick, skip.
					if (UsedJoysticks.Contains(joystick))
					{
						skip = true;
						break;
					}
				}

				// A joystick with an empty hardware identifier is still skipped here, even though
				// the player loop does not run for it.
				if (!skip)
				{
					UsedJoysticks.Add(joystick);
				}
			}
		}
	}

	/// <summary>
	/// Clearing both element joysticks stops Update from rerendering after close; the mapper is
	/// stopped so no listening session outlives the screen.
	/// </summary>
	public override void OnClose()
	{
		InputElement.Joystick = null;
		DoubleInputElement.Joystick = null;
		InputMapper.Stop();
	}

	/// <summary>
	/// Rebuilds the binding list whenever the joystick chosen in either input element differs from
	/// the last frame's.
	/// </summary>
	public void Update()
	{
		if (CurrentMenu != Menus.Bindings)
		{
			return;
		}

		if (InputElement.Joystick != null)
		{
			if (InputElement.Joystick != LastController)
			{
				RerenderInputs();
			}
		}

		if (DoubleInputElement.Joystick != null)
		{
			if (DoubleInputElement.Joystick != LastController)
			{
				RerenderInputs();
			}
		}

		// Only the single input element's joystick is remembered, so a differing double element
		// joystick keeps triggering a rerender every frame.
		LastController = InputElement.Joystick;
	}

	public override void OnDestroy()
	{
		ReInput.ControllerConnectedEvent -= OnControllerChanged;
		ReInput.ControllerDisconnectedEvent -= OnControllerChanged;
		base.OnDestroy();
	}

	public void EnterInputSettings()
	{
	}

	public void LeaveInputSettings()
	{
		IsInsidePanel = false;
		ReturnButton = null;
	}

	/// <summary>
	/// ReturnButton is stored before closing so navigation knows where to go back to.
	/// </summary>
	public void OnNavigatorButtonClicked(GenericButton button)
	{
		ReturnButton = button;
		OnClose();
	}

	/// <summary>
	/// Resets every managed player to the defaults (a joystick to category 1, layout 0), then closes
	/// and reopens so a fresh mapper and the new bindings are shown.
	/// </summary>
	public void ResetDefaults()
	{
		for (int i = 0; i < PlayerManager.Players.Count; i++)
		{
			ResetDefaults(PlayerManager.Players[i].Player, PlayerManager.Players[i].Controller, 1, 0);
		}
		// OnOpen sets this again, so the value only matters until the reopen.
		InputMapper.options.checkForConflicts = true;
		OnClose();
		OnOpen();
	}

	/// <summary>
	/// Joystick maps are reloaded for every connected joystick only when the player has no assigned
	/// controller; keyboard maps are always cleared and reloaded.
	/// </summary>
	public void ResetDefaults(Player player, Controller controller, int categoryid, int layoutid)
	{
		if (controller == null)
		{
			for (int i = 0; i < ReInput.controllers.joystickCount; i++)
			{
				// Maps are cleared before loading so the default map replaces the old ones instead
				// of being added next to them.
				player.controllers.maps.ClearMapsForController(ControllerType.Joystick, ReInput.controllers.Joysticks[i].id, true);
				player.controllers.maps.LoadMap(ControllerType.Joystick, ReInput.controllers.Joysticks[i].id, categoryid, layoutid);
			}
		}

		// Each category's keyboard map is loaded again from the defaults, as enabled as it was, and kept.
		List<ControllerMap> keyboardMaps = new List<ControllerMap>(player.controllers.maps.GetMaps(ControllerType.Keyboard, 0));
		player.controllers.maps.ClearMaps(ControllerType.Keyboard, true);
		foreach (ControllerMap keyboardMap in keyboardMaps)
		{
			player.controllers.maps.LoadMap(ControllerType.Keyboard, 0, keyboardMap.categoryId, layoutid, keyboardMap.enabled);
		}
		if (ReInput.userDataStore != null)
		{
			ReInput.userDataStore.SavePlayerData(player.id);
		}
	}

	public void Setup()
	{
		// Scrolls to the top and stops any scroll momentum so a new page does not open partway
		// down.
		InputBindingScroll.verticalNormalizedPosition = 1.0f;
		InputBindingScroll.velocity = new Vector3(0.0f, 0.0f, 0.0f);
		// CurrentPage indexes Players directly, so it must stay below Players.Length.
		Players[CurrentPage].PlayerInputGrid.Clear();
		Players[CurrentPage].PlayerController.gameObject.SetActive(true);
		InputMapper.options.timeout = 300;
		InputMapper.options.ignoreMouseXAxis = true;
		InputMapper.options.ignoreMouseYAxis = true;
	}


	public void SetupSplitscreenBindings()
	{
	}

	public void NextPage()
	{
		// Paging wraps around: from the last player's page it goes back to the first.
		CurrentPage = ((CurrentPage < Pages) ? (CurrentPage + 1) : 0);
		Redraw();
	}

	public void PreviousPage()
	{
		CurrentPage = ((CurrentPage > 0) ? (CurrentPage - 1) : Pages);
		Redraw();
	}

	public void SetupSingleplayerBindings()
	{
		InputPlayerScriptableObject inputPlayerScriptableObject = Players[CurrentPage];
		Player player = inputPlayerScriptableObject.InputPlayer;

		Controller controller = Players[CurrentPage].PlayerController.controller;
		// The input grid is cleared after rendering, so whatever the render placed in it does not
		// carry over.
		RenderInputbindingsForController(player.id, controller, inputPlayerScriptableObject.PlayerName);
		Players[CurrentPage].PlayerInputGrid.Clear();
	}

	public void CreateInputCalibrationButton(Rewired.Joystick joystick)
	{
	}

	/// <summary>
	/// Lists the player's maps on the controller, keyboard when there is none, under a header per
	/// map category: one row per action, and for an axis action one row per direction.
	/// </summary>
	public void RenderInputbindingsForController(int playerid, Controller controller, string label)
	{
		ClearBindingsMenu();
		CurrentPlayer = ReInput.players.GetPlayer(playerid);
		SettingsTitle.text = label;

		ControllerType controllerType = controller != null ? controller.type : ControllerType.Keyboard;
		int controllerId = controller != null ? controller.id : 0;
		List<ControllerMap> controllerMaps = new List<ControllerMap>(CurrentPlayer.controllers.maps.GetMaps(controllerType, controllerId));
		controllerMaps.Sort((a, b) => a.categoryId.CompareTo(b.categoryId));

		foreach (ControllerMap controllerMap in controllerMaps)
		{
			InputCategory category = ReInput.mapping.GetMapCategory(controllerMap.categoryId);
			HeaderSettingElement header = Instantiate(HeaderElement, HeaderElement.transform.parent);
			header.gameObject.SetActive(true);
			header.Setup(category.name);
			ItemRects.Add(header.GetComponent<RectTransform>());

			foreach (InputAction action in ReInput.mapping.ActionsInCategory(controllerMap.categoryId))
			{
				if (action.type == InputActionType.Axis)
				{
					CreateInputElement(playerid, category, action, AxisRange.Positive, controllerMap, ControllerElementType.Button, AxisType.Split);
					CreateInputElement(playerid, category, action, AxisRange.Negative, controllerMap, ControllerElementType.Button, AxisType.Split);
				}
				else
				{
					CreateInputElement(playerid, category, action, AxisRange.Positive, controllerMap, ControllerElementType.Button, AxisType.None);
				}
			}
		}
	}

	/// <summary>
	/// Adds a row showing the bindings on the row's side of the action. Clicking it opens the
	/// binding popup and listens for the new input, which replaces the first binding shown.
	/// </summary>
	public void CreateInputElement(int playerId, InputCategory category, InputAction action, AxisRange actionRange, ControllerMap controllerMap, ControllerElementType elementType, AxisType axisType)
	{
		Pole pole = actionRange == AxisRange.Negative ? Pole.Negative : Pole.Positive;
		List<ActionElementMap> elementMaps = new List<ActionElementMap>();
		controllerMap.GetElementMapsWithAction(action.id, elementMaps);
		elementMaps.RemoveAll(elementMap => elementMap.axisContribution != pole);

		string label = axisType == AxisType.Split ? action.name + (pole == Pole.Positive ? " +" : " -") : action.name;
		string bindedInputs = elementMaps.Count > 0 ? string.Join(" / ", elementMaps.ConvertAll(elementMap => InputTranslation.GetElementIdentifierName(elementMap))) : "-";
		string type = elementType.ToString();

		InputSettingElement element = Instantiate(InputElement, InputElement.transform.parent);
		element.name = label;
		element.gameObject.SetActive(true);
		element.Setup(controllerMap, action, actionRange, label, bindedInputs);
		ItemRects.Add(element.GetComponent<RectTransform>());

		InputMapper.Context context = new InputMapper.Context();
		context.actionId = action.id;
		context.actionRange = actionRange;
		context.controllerMap = controllerMap;
		context.actionElementMapToReplace = elementMaps.Count > 0 ? elementMaps[0] : null;

		element.GetComponentInChildren<GenericButton>().onClick.AddListener(() =>
		{
			// One binding at a time: rows take input again only after the popup has closed.
			if (!InputElement.CanInput)
			{
				return;
			}
			InputElement.CanInput = false;
			CurrentInput = element;
			BindingPopup.gameObject.SetActive(true);
			BindingPopup.Show(controllerMap.GetController().name, label, type);
			StartCoroutine(StartListeningDelayed(label, type, context));
		});
	}

	public void RerenderInputs()
	{
		InputPlayerScriptableObject inputPlayerScriptableObject = Players[CurrentPage];
		Player player = inputPlayerScriptableObject.InputPlayer;

		Controller controller = Players[CurrentPage].PlayerController.controller;
		RenderInputbindingsForController(player.id, controller, inputPlayerScriptableObject.PlayerName);
		Players[CurrentPage].PlayerInputGrid.Clear();
	}

	/// <summary>
	/// Removes the binding that the listening row would replace, then stops listening.
	/// </summary>
	public void DeleteBinding()
	{
		if (CurrentContext.actionElementMapToReplace != null)
		{
			CurrentContext.controllerMap.DeleteElementMap(CurrentContext.actionElementMapToReplace.id);
		}
		InputMapper.Stop();
		RerenderInputs();
	}

	public void CancelBinding()
	{
		InputMapper.Stop();
	}

	/// <summary>
	/// The rows go at the end of the frame; the list is emptied now for the rows that replace them.
	/// </summary>
	public void ClearBindingsMenu()
	{
		foreach (RectTransform itemRect in ItemRects)
		{
			Destroy(itemRect.gameObject);
		}
		ItemRects.Clear();
	}

	/// <summary>
	/// Waiting until the end of the frame keeps the press that opened the popup from being captured
	/// as the new binding.
	/// </summary>
	public IEnumerator StartListeningDelayed(string name, string type, InputMapper.Context context)
	{
		yield return new WaitForEndOfFrame();
		CurrentContext = context;
		InputMapper.Start(context);
	}

	/// <summary>
	/// The binding popup gives way to the conflict popup, whose Cancel, Replace and Add buttons
	/// answer the mapper.
	/// </summary>
	public void ConflictFoundEvent(InputMapper.ConflictFoundEventData conflictData)
	{
		ConflictFoundEventData = conflictData;
		BindingPopup.Hide();
		ConflictPopup.gameObject.SetActive(true);
		ParentMenu.CurrentOpenPopup.popup = ConflictPopup.gameObject;
		ConflictPopup.Show(conflictData);
	}

	public void OnInputMapped(InputMapper.InputMappedEventData data)
	{
		RerenderInputs();
	}

	/// <summary>
	/// Every listening ends here, mapped, cancelled, deleted or timed out: the popups close, the
	/// player's maps are saved to the user data store and the rows take input again a frame later.
	/// </summary>
	public void OnStopped(InputMapper.StoppedEventData data)
	{
		BindingPopup.Hide();
		ParentMenu.CurrentOpenPopup.Hide();
		if (ReInput.userDataStore != null)
		{
			ReInput.userDataStore.SavePlayerData(CurrentPlayer.id);
		}
		StartCoroutine(EnableInputAfterFrame());
	}

	/// <summary>
	/// Input is re-enabled one frame later so the press that closed a popup is not read again by
	/// the element.
	/// </summary>
	public IEnumerator EnableInputAfterFrame()
	{
		yield return new WaitForEndOfFrame();
		InputElement.CanInput = true;
		yield break;
	}

	public void OnControllerChanged(ControllerStatusChangedEventArgs args)
	{
		LastController = InputElement.Joystick;
	}

	/// <summary>
	/// Shows the current page's player with its bindings.
	/// </summary>
	public void Redraw()
	{
		PageText.text = "Page " + (CurrentPage + 1) + "/" + (Pages + 1);
		Setup();
		RerenderInputs();
	}
}
