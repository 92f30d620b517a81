/*
 * Holds the calibration screen for one joystick and a list of its axis indices. Open stores both,
 * scrolls to the top and sets up one page per axis with wrap-around paging. OpenAxisCalibration
 * leaves the paged view: it disables the reset button, hides the pager and adds an Invert toggle
 * and a sensitivity slider. ResetDefaults rewrites every axis calibration on the joystick, and
 * Update shows or hides the arrow's children each frame based on CurrentAxis.
 */
using Rewired;
using RoyTheunissen.FMODSyntax;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class InputCalibrationUI : BaseUI
{
	[Header("References")]
	[SerializeField] public InputBindingUI InputBindingUI;
	[SerializeField] public RectTransform Arrow;
	[SerializeField] public float AspectRatio;
	[SerializeField] public TMP_Text PageText;
	[SerializeField] public GameObject PagePanel;
	[SerializeField] public ScrollRect InputBindingScroll;

	[Header("Buttons")]
	[SerializeField] public GenericButton ResetDefaultsButton;
	[SerializeField] public GenericButton[] ControllerButtons;

	[Header("Prefabs")]
	[SerializeField] public HeaderSettingElement HeaderElement;
	[SerializeField] public SliderSettingElement SliderElement;
	[SerializeField] public InputSensitivitySettingElement InputSensitivityElement;
	[SerializeField] public InputVisualizerElement InputVisualizerElement;
	[SerializeField] public ToggleSettingElement ToggleElement;

	public Joystick Joystick;
	public List<int> Axes = new List<int>();
	public bool IsInsidePanel;
	public int Pages;
	public int CurrentPage;
	public List<RectTransform> ItemRects = new List<RectTransform>();
	public GenericButton[] LastButtons = new GenericButton[4];
	public GenericButton InsideButton;
	public GenericButton SidePanelButton;
	public bool IsDestroying;
	/// <summary>
	/// Update compares this with the number of axes, so the arrow stays visible only while it is
	/// below Axes.Count.
	/// </summary>
	public int CurrentAxis;

	public override void Awake()
	{
	}

	public override void OnOpen()
	{
	}

	public void OnControllerChanged(ControllerStatusChangedEventArgs obj)
	{
	}

	public override void OnClose()
	{
	}

	public override void OnDestroy()
	{
		IsDestroying = true;
	}
	public void Open(Joystick joystick, List<int> axes)
	{
		Axes = axes;
		Joystick = joystick;

		ItemRects.Clear();
		InputBindingScroll.verticalNormalizedPosition = 1.0f;
		InputBindingScroll.velocity = new Vector3(0.0f, 0.0f, 0.0f);

		ResetDefaultsButton.CanSelect = true;
		// Pages is the last page index. For example, three axes give Pages = 2 and the text "Page
		// 1/3".
		Pages = Axes.Count - 1;
		CurrentPage = 0;
		PagePanel.SetActive(true);
		PageText.text = "Page 1/" + (Pages + 1);
	}

	public void Update()
	{
		// Runs every frame and sets all of the arrow's children to the same state.
		if (CurrentAxis < Axes.Count)
		{
			for (int i = 0; i < Arrow.transform.childCount; i++)
			{
				Arrow.transform.GetChild(i).gameObject.SetActive(true);
			}
		}
		else
		{
			for (int i = 0; i < Arrow.transform.childCount; i++)
			{
				Arrow.transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}

	public void ResetDefaults()
	{
		// Changes the joystick's own calibration map, so the new values apply directly to that
		// controller.
		IList<AxisCalibration> calibrations = Joystick.calibrationMap.Axes;

		for (int i = 0; i < calibrations.Count; i++)
		{
			AxisCalibration axisCalibration = calibrations[i];
			// Each axis returns to the full -1 to 1 range with zero at the centre, no dead zone
			// and no inversion.
			axisCalibration.calibratedMax = 1.0f;
			axisCalibration.calibratedMin = -1.0f;
			axisCalibration.calibratedZero = 0.0f;
			axisCalibration.deadZone = 0.0f;
			axisCalibration.invert = false;
		}
	}

	public void EnterSensitivitySettings()
	{
	}

	public void LeaveSensitivitySettings()
	{
	}

	public void OnNavigatorButtonClicked(GenericButton button)
	{
	}

	public void NextPage()
	{
		// Paging wraps. With Pages = 2, next from page 2 goes to 0, and previous from page 0 goes
		// to 2.
		CurrentPage = ((CurrentPage < Pages) ? (CurrentPage + 1) : 0);
		PageText.text = "Page " + (CurrentPage + 1) + "/" + (Pages + 1);
		Redraw();
	}

	public void PreviousPage()
	{
		CurrentPage = ((CurrentPage > 0) ? (CurrentPage - 1) : Pages);
		PageText.text = "Page " + (CurrentPage + 1) + "/" + (Pages + 1);
		Redraw();
	}

	public void RefreshAxesButtons()
	{
	}

	public void ClearBindingsMenu()
	{
	}

	public void OpenAxisCalibration(int axis)
	{
		ItemRects.Clear();
		InputBindingScroll.verticalNormalizedPosition = 1.0f;
		InputBindingScroll.velocity = new Vector3(0.0f, 0.0f, 0.0f);

		// Inside one axis's panel, the reset button cannot be selected and the pager is hidden.
		ResetDefaultsButton.CanSelect = false;
		PagePanel.SetActive(false);

		ToggleSettingElement toggleSettingElement = GenerateToggle("Invert", false);
		// The toggle always starts off. The slider starts at the shared controller sensitivity and
		// ranges from 0.1 to 3.0 in steps of 0.1.
		SliderSettingElement sliderSettingElement = GenerateSlider("Control Sensitivity", InputManager.ControllerSensitivityValue, 0.1f, 3.0f, 0.1f);
	}

	public SliderSettingElement GenerateSlider(string displayName, float current, float min, float max, float step, bool round = true)
	{
		// The copy is placed under the prefab's parent, next to the existing rows.
		SliderSettingElement sliderSettingElement = Instantiate(SliderElement, SliderElement.transform.parent).GetComponent<SliderSettingElement>();
		sliderSettingElement.Setup(displayName, current, min, max, step, round);
		return sliderSettingElement;
	}

	public ToggleSettingElement GenerateToggle(string displayName, bool current)
	{
		ToggleSettingElement toggleSettingElement = Instantiate(ToggleElement, ToggleElement.transform.parent).GetComponent<ToggleSettingElement>();
		toggleSettingElement.Setup(displayName, current);
		return toggleSettingElement;
	}

	public void Redraw()
	{
	}
}
