using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The settings screen, shown from the main menu, the pause menus and the level editor. LastUI is
/// the screen it was opened from; OpenBackLeft opens that screen again when settings go back.
/// Its rows show the saved settings; a value changed on a row is applied and saved at once.
/// </summary>
public class SettingsUI : BaseUI
{
    [Header("Panels")]
    public GameObject mainMenuSettingsUI;
    public GameObject settingsPausePanel;
    public GameObject settingsUILine;
    public GameObject settingsTitle;
    public GameObject settingsMenu;
    public GameObject other;
    public GameObject quitPanel;
    public GameObject quitCancel;

    [Header("Values")]
    public Instellingen instellingen;

    /// <summary>
    /// Music volume from before a pause menu dampened it.
    /// </summary>
    public float musicPrev = 1f;

    public BaseUI LastUI;
    public bool OpenBackLeft;

    [Header("Prefabs")]
    public HeaderSettingElement HeaderElement;
    public ListValueSettingElement ListValueElement;
    public SpecialListValueSettingElement ResolutionElement;
    public ToggleSettingElement ToggleElement;
    public SliderSettingElement SliderElement;
    public ButtonSettingElement ButtonElement;

    [Header("Screens")]
    public InputBindingUI inputBindingUI;
    public AcceptResolutionPopup resolutionPopup;
    public List<BaseGameSettingsScriptableObject> graphicPresets;

    public List<RectTransform> ItemRects = new List<RectTransform>();

    /// <summary>
    /// The resolution shown on its row, tried when the row's apply button is pressed.
    /// </summary>
    public Resolution pendingResolution;

    public GameSettingsScriptableObject Settings
    {
        get { return instellingen.Settings; }
    }

    public override void OnOpen()
    {
        base.OnOpen();
        settingsMenu.SetActive(true);
        loadStats(false);
    }

    public override void OnClose()
    {
        if (inputBindingUI != null && inputBindingUI.gameObject.activeSelf)
        {
            CloseControls();
        }
        base.OnClose();
        if (OpenBackLeft && LastUI != null)
        {
            OpenBackLeft = false;
            LastUI.Open();
        }
    }

    public void EnableSettingsUI()
    {
        gameObject.SetActive(true);
    }

    public void DisableSettingsUI()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// True while a menu inside the settings is open: the quit panel or an open child screen.
    /// </summary>
    public bool IsAnyMenuOpen()
    {
        if (quitPanel != null && quitPanel.activeSelf)
        {
            return true;
        }
        return ChildUI != null && ChildUI.Exists((BaseUI child) => child != null && child._isOpen);
    }

    /// <summary>
    /// fromFile reads the saved settings again so the screen shows them. The rows are made again,
    /// their texts in the chosen language.
    /// </summary>
    public void loadStats(bool fromFile)
    {
        if (instellingen == null)
        {
            return;
        }
        if (fromFile)
        {
            instellingen.LoadWaarden();
        }

        foreach (RectTransform itemRect in ItemRects)
        {
            Destroy(itemRect.gameObject);
        }
        ItemRects.Clear();

        AddHeader("Display");
        List<Resolution> resolutions = new List<Resolution>(Screen.resolutions);
        SpecialListValueSettingElement resolution = AddRow(ResolutionElement, "Resolution");
        resolution.OnValueChanged = value => pendingResolution = resolutions[Mathf.Clamp(value, 0, resolutions.Count - 1)];
        resolution.SpecialAction = TryResolution;
        resolution.Setup("Resolution".l2Loc(), resolutions.FindIndex(res => res.width == Settings.currentRes.width && res.height == Settings.currentRes.height),
            resolutions.ConvertAll(res => res.width + " x " + res.height));
        pendingResolution = resolutions[resolution.CurrentValue];
        AddList("Display Mode", Settings.currentFSM, new List<string> { "Fullscreen".l2Loc(), "Borderless".l2Loc(), "Maximized".l2Loc(), "Windowed".l2Loc() },
            value => Apply(() => Settings.currentFSM = value, true));
        AddToggle("VSync", Settings.currentVSync > 0, value => Apply(() => Settings.currentVSync = value ? 1 : 0));

        AddHeader("Graphics");
        List<string> presets = graphicPresets.ConvertAll(preset => preset.name.l2Loc());
        presets.Add("Custom".l2Loc());
        AddList("Graphics Preset", Settings.currentPreset == -1 ? graphicPresets.Count : Settings.currentPreset, presets,
            value => Apply(() => SetGraphicPreset(value == graphicPresets.Count ? -1 : value)));
        AddToggle("Motion Blur", Settings.motionBlurEnabled, value => Apply(() => Settings.motionBlurEnabled = value));

        AddHeader("Audio");
        AddToggle("Sound", Settings.masterSet, value => Apply(() => Settings.masterSet = value));
        AddSlider("Effects Volume", Settings.SFXVol, 0f, 1f, 0.1f, false, value => Apply(() => Settings.SFXVol = value));
        AddSlider("Music Volume", Settings.MUSVol, 0f, 1f, 0.1f, false, value => Apply(() => Settings.MUSVol = value));

        AddHeader("Camera");
        AddSlider("Field of View", Settings.FOV, 60f, 120f, 5f, true, value => Apply(() => Settings.FOV = value));
        AddSlider("Camera Easing", Settings.camEasing, 0f, 1f, 0.1f, false, value => Apply(() => Settings.camEasing = value));

        // The language list holds English and every language file read; choosing one shows the
        // rows again in it.
        AddHeader("Language");
        List<string> languages = new List<string> { "en" };
        languages.AddRange(FindObjectOfType<LocalizationManager>().languages.ConvertAll(language => language.language));
        AddList("Language", Mathf.Max(0, languages.IndexOf(LEV_LanguageSwitcher.getL2Language())), languages, value =>
        {
            PlayerPrefs.SetString("Language", languages[value]);
            Settings.language = languages[value];
            loadStats(false);
        });

        ButtonSettingElement controls = AddRow(ButtonElement, "Controls");
        controls.OnPressed.AddListener(OpenControls);
        controls.Setup("Controls".l2Loc());
    }

    /// <summary>
    /// A new row from the prefab, named after its setting, as are its buttons.
    /// </summary>
    public T AddRow<T>(T prefab, string name) where T : Component
    {
        T row = Instantiate(prefab, prefab.transform.parent);
        row.name = name;
        foreach (GenericButton button in row.GetComponentsInChildren<GenericButton>(true))
        {
            if (button.gameObject != row.gameObject)
            {
                button.name = name + " " + button.name;
            }
        }
        row.gameObject.SetActive(true);
        ItemRects.Add(row.GetComponent<RectTransform>());
        return row;
    }

    public void AddHeader(string text)
    {
        AddRow(HeaderElement, text).Setup(text.l2Loc());
    }

    /// <summary>
    /// The list tells its listener of a change twice, the second time clamped: a value is set once,
    /// when it changes.
    /// </summary>
    public void AddList(string label, int current, List<string> names, UnityAction<int> set)
    {
        ListValueSettingElement row = AddRow(ListValueElement, label);
        row.OnValueChanged = value =>
        {
            value = Mathf.Clamp(value, 0, names.Count - 1);
            if (value != current)
            {
                current = value;
                set(value);
            }
        };
        row.Setup(label.l2Loc(), current, names);
    }

    public void AddToggle(string label, bool current, UnityAction<bool> set)
    {
        ToggleSettingElement row = AddRow(ToggleElement, label);
        row.OnValueChanged = value =>
        {
            if (value != current)
            {
                current = value;
                set(value);
            }
        };
        row.Setup(label.l2Loc(), current);
    }

    public void AddSlider(string label, float current, float min, float max, float step, bool round, UnityAction<float> set)
    {
        SliderSettingElement row = AddRow(SliderElement, label);
        row.OnValueChanged = set;
        row.OnSliderEnded = set;
        row.Setup(label.l2Loc(), current, min, max, step, round);
    }

    public void Apply(UnityAction change, bool resolutionChanged = false)
    {
        change();
        instellingen.ApplySettings(resolutionChanged);
    }

    /// <summary>
    /// A preset's graphics values go into the settings; -1 is the custom preset.
    /// </summary>
    public void SetGraphicPreset(int preset)
    {
        (preset == -1 ? instellingen.GraphicPresetCustom : graphicPresets[preset]).CopyBaseTo(Settings);
        Settings.currentPreset = preset;
    }

    /// <summary>
    /// The window takes the new resolution at once; the popup keeps it or goes back.
    /// </summary>
    public void TryResolution()
    {
        Screen.SetResolution(pendingResolution.width, pendingResolution.height, (FullScreenMode)Settings.currentFSM, pendingResolution.refreshRate);
        resolutionPopup.Open(new Vector2Int(pendingResolution.width, pendingResolution.height));
    }

    /// <summary>
    /// The resolution popup's answer: a kept resolution is saved, else the saved one is applied
    /// again.
    /// </summary>
    public void ApplyResolution(bool keep)
    {
        if (keep)
        {
            Settings.currentRes = pendingResolution;
        }
        instellingen.ApplySettings(true);
        loadStats(false);
    }

    public void OpenControls()
    {
        inputBindingUI.gameObject.SetActive(true);
        inputBindingUI.OnOpen();
    }

    public void CloseControls()
    {
        inputBindingUI.OnClose();
        inputBindingUI.gameObject.SetActive(false);
        settingsMenu.SetActive(true);
    }
}
