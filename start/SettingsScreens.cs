// The host's part for the settings: the Instellingen and the LocalizationManager that live on with the player manager
// (boot scene), and the main menu's settings screen: the setting rows' prefabs, the resolution popup and the controls
// screen (InputBindingUI with its rows' prefabs and popups). Also the settings asset's values and the graphics presets.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.UI;
using static Start.SceneParts;

namespace Start
{
    public static class SettingsScreens
    {
        // The settings asset's values, which stand until settings are saved.
        public static void Defaults(GameSettingsScriptableObject settings)
        {
            // Resolution and refresh rate are read from the display when Defaults runs, so the
            // stored defaults match whatever screen the program starts on.
            settings.currentRes = Screen.currentResolution;
            settings.currentFSM = (int)FullScreenMode.FullScreenWindow;
            settings.currentVSync = 1;
            settings.currentRef = Screen.currentResolution.refreshRate;
            settings.masterSet = true;
            // A chained assignment: sound effects, music and the third volume all start at full,
            // 1f.
            settings.SFXVol = settings.MUSVol = settings.tergVol = 1f;
            settings.FOV = 80f;
            settings.camEasing = 0.5f;
            // Index 2 is High's place in the graphicPresets list that Settings builds in the order
            // Low, Medium, High.
            settings.currentPreset = 2;
        }

        /// <summary>
        /// Every quality value is derived from the one level number. For example, level 0 gives no
        /// particles, multiplier 0, no post effects, shadows off and render distance 500. Level 1
        /// gives particles, multiplier 0.5, no post effects, all shadows and 1000. Level 2 gives
        /// particles, multiplier 1.0, bloom, aberration and vignette, all shadows and 1500.
        /// </summary>
        static BaseGameSettingsScriptableObject Preset(string name, int level) => Assets.Asset<BaseGameSettingsScriptableObject>(name, preset =>
        {
            preset.particles = level > 0;
            preset.particle_multiplier = level * 0.5f;
            // The three post effects share one test, so they are switched on only when the level
            // is greater than 1, which among the three presets is High alone.
            preset.post_bloom = preset.post_abberation = preset.post_vignette = level > 1;
            preset.shadow_quality = level == 0 ? ShadowQuality.Disable : ShadowQuality.All;
            preset.graphics_render_distance_1player = 500 + 500 * level;
        });

        // The player manager's object also holds the settings, loaded at start, and the languages.
        public static void Boot(PlayerManager playerManager)
        {
            // Instellingen is attached to the player manager's own GameObject, so it shares that
            // object's lifetime; the player manager and the global settings asset are handed to it
            // here.
            var instellingen = playerManager.gameObject.AddComponent<Instellingen>();
            instellingen.PlayerManager = playerManager;
            instellingen.GlobalSettings = Assets.GameSettings;
            instellingen.GraphicPresetCustom = Assets.Asset<BaseGameSettingsScriptableObject>("Custom");
            // The post profile's callback adds a ChromaticAberration instance to the profile's
            // settings list.
            instellingen.PostProfile = Assets.Asset<PostProcessProfile>("PostProfile",
                profile => profile.settings.Add(ScriptableObject.CreateInstance<ChromaticAberration>()));
            // Settings reads this field, so Boot must have run on the same player manager before
            // the main menu's settings screen is built, or ui.instellingen is left null.
            playerManager.instellingen = instellingen;
            playerManager.gameObject.AddComponent<LocalizationManager>();
        }

        // The main menu's settings screen: its rows are made from the prefabs when it opens.
        public static GenericButton[] Settings(SettingsUI ui)
        {
            // Copies the reference that Boot stored on the player manager, so the screen and the
            // player manager share one Instellingen.
            ui.instellingen = ui.playerManager.instellingen;
            // A fresh list of three presets is made each time Settings runs, and its order fixes
            // the indices: 0 Low, 1 Medium, 2 High.
            ui.graphicPresets = new List<BaseGameSettingsScriptableObject> { Preset("Low", 0), Preset("Medium", 1), Preset("High", 2) };
            ui.settingsTitle = Text("Title", ui.transform, "Settings").gameObject;
            ui.settingsMenu = Panel("SettingsMenu", ui.transform).gameObject;
            ui.settingsMenu.AddComponent<Page>();
            Transform rows = ui.settingsMenu.transform;

            // Every row prefab is built as a child of the settings menu itself and then switched
            // off by Prefab. The list-value row and the resolution row share one layout and differ
            // only in component type.
            ui.HeaderElement = Prefab(Header(rows));
            ui.ListValueElement = Prefab(ListValue<ListValueSettingElement>(rows));
            ui.ResolutionElement = Prefab(ListValue<SpecialListValueSettingElement>(rows));
            // The resolution prefab alone gets an Apply button as its child, and the button calls
            // that element's SpecialFunction.
            Button("Apply", ui.ResolutionElement.transform, "Apply", ui.ResolutionElement.SpecialFunction);

            // Passing a null action leaves the GenericButton's onClick empty, so the click path
            // is: the Button's click runs ExternalInvokeOnClick, which raises onClick, which runs
            // TriggerToggle, added below once the element exists.
            GenericButton toggleButton = Button("Toggle", rows, "", null);
            ui.ToggleElement = Prefab(toggleButton.gameObject.AddComponent<ToggleSettingElement>());
            toggleButton.onClick.AddListener(ui.ToggleElement.TriggerToggle);
            // The toggle row reuses the button's own text as its label instead of making a second
            // text.
            ui.ToggleElement.Label = toggleButton.buttonText;
            ui.ToggleElement.ToggleImage = UI<Image>("On", ui.ToggleElement.transform);

            // The slider row holds a label, a Slider, a value text and "-" and "+" buttons. Moving
            // the slider calls OnValueChange, and the buttons call OnDecrease and OnIncrease.
            ui.SliderElement = Prefab(UI<SliderSettingElement>("Slider", rows));
            SliderSettingElement slider = ui.SliderElement;
            slider.Label = Text("Label", slider.transform);
            slider.Slider = UI<Slider>("Slider", slider.transform);
            // The handle image serves as the slider's targetGraphic, and an EventTrigger is added
            // to that same handle object.
            slider.Slider.targetGraphic = UI<Image>("Handle", slider.Slider.transform);
            slider.Slider.targetGraphic.gameObject.AddComponent<EventTrigger>();
            slider.Slider.onValueChanged.AddListener(slider.OnValueChange);
            slider.ValueText = Text("Value", slider.transform);
            Button("-", slider.transform, "-", slider.OnDecrease);
            Button("+", slider.transform, "+", slider.OnIncrease);

            // As with the toggle, this row gets no action from Button, and the row's ButtonText is
            // the text that Button made.
            GenericButton button = Button("Button", rows, "", null);
            ui.ButtonElement = Prefab(button.gameObject.AddComponent<ButtonSettingElement>());
            ui.ButtonElement.ButtonText = button.buttonText;

            // The popup's Keep button calls Accept and its Revert button calls Cancel. ShouldApply
            // forwards to ui.ApplyResolution, and the popup stays hidden until it is switched on.
            var popup = UI<AcceptResolutionPopup>("ResolutionPopup", ui.transform);
            popup.HeaderText = Text("Header", popup.transform, "Keep this resolution?");
            popup.ResolutionText = Text("Resolution", popup.transform);
            popup.PopupButton = Button("Accept", popup.transform, "Keep", popup.Accept);
            Button("Cancel", popup.transform, "Revert", popup.Cancel);
            popup.ShouldApply.AddListener(ui.ApplyResolution);
            popup.gameObject.SetActive(false);
            ui.resolutionPopup = popup;

            // The controls screen is built last and stored on the settings UI, whose CloseControls
            // serves as its Back action.
            ui.inputBindingUI = Controls(ui);
            return new GenericButton[0];
        }

        // The controls screen: the local player's bindings, a row an action (a row a direction of an axis).
        static InputBindingUI Controls(SettingsUI settings)
        {
            // The controls panel is created switched off, so all its children are built under an
            // inactive parent.
            var screen = Panel("Controls", settings.transform, false).gameObject.AddComponent<InputBindingUI>();
            screen.PlayerManager = settings.playerManager;
            // Only one player is listed. A new object named "Player 1", parented to the settings
            // transform, gets a PlayerController that is stored on that shared player asset.
            screen.Players = new[] { Assets.Player };
            Assets.Player.PlayerController = Add<PlayerController>("Player 1", settings.transform);
            screen.SettingsTitle = Text("Title", screen.transform);
            screen.PagePanel = Panel("Pages", screen.transform).gameObject;
            screen.PageText = Text("Page", screen.PagePanel.transform, "Page 1/1");
            Button("PreviousPage", screen.PagePanel.transform, "<", screen.PreviousPage);
            Button("NextPage", screen.PagePanel.transform, ">", screen.NextPage);
            screen.ResetDefaultsButton = Button("ResetDefaults", screen.transform, "Reset Defaults", screen.ResetDefaults);
            Button("Back", screen.transform, "Back", settings.CloseControls);
            // The arrow starts hidden.
            screen.Arrow = Panel("Arrow", screen.transform, false);

            // The list carries a ScrollRect, and the header and input-row prefabs are built inside
            // it like the settings rows.
            RectTransform list = Panel("List", screen.transform);
            screen.InputBindingScroll = list.gameObject.AddComponent<ScrollRect>();
            screen.HeaderElement = Prefab(Header(list));
            GenericButton rowButton = Button("InputElement", list, "", null);
            // The input row follows the toggle pattern: a GenericButton without an action, then
            // the element component, whose label is the button's text. The bound inputs get a
            // separate text.
            screen.InputElement = Prefab(rowButton.gameObject.AddComponent<InputSettingElement>());
            screen.InputElement.Label = rowButton.buttonText;
            screen.InputElement.BindedInputsText = Text("Binding", rowButton.transform);
            screen.DoubleInputElement = Prefab(UI<DoubleInputSettingElement>("DoubleInputElement", list));

            screen.BindingPopup = UI<BindingPopup>("BindingPopup", screen.transform);
            Text("PressAKey", screen.BindingPopup.transform, "Press a key for");
            screen.BindingPopup.Action = Text("Action", screen.BindingPopup.transform);
            screen.BindingPopup.Controller = Text("Controller", screen.BindingPopup.transform);
            screen.BindingPopup.Type = Text("Type", screen.BindingPopup.transform);
            screen.BindingPopup.Timer = Text("Timer", screen.BindingPopup.transform);
            screen.BindingPopup.ModifierInfo = Panel("ModifierInfo", screen.BindingPopup.transform).gameObject;
            // The binding popup is filled and then hidden, like the conflict and press-button
            // popups below.
            screen.BindingPopup.gameObject.SetActive(false);

            screen.ConflictPopup = UI<ConflictPopup>("ConflictPopup", screen.transform);
            screen.ConflictPopup.ConflictText = Text("Conflict", screen.ConflictPopup.transform);
            screen.ConflictPopup.ControllerName = Text("Question", screen.ConflictPopup.transform);
            // The conflict popup offers Cancel, Replace and Add. Only Replace is stored, as its
            // GameObject, and Add is wired but not kept.
            screen.ConflictPopup.PopupButton = Button("Cancel", screen.ConflictPopup.transform, "Cancel", screen.ConflictPopup.Cancel);
            screen.ConflictPopup.ReplaceButton = Button("Replace", screen.ConflictPopup.transform, "Replace", screen.ConflictPopup.Replace).gameObject;
            Button("Add", screen.ConflictPopup.transform, "Add", screen.ConflictPopup.Add);
            screen.ConflictPopup.gameObject.SetActive(false);

            screen.PressButtonPopup = UI<PressButtonPopup>("PressButtonPopup", screen.transform);
            screen.PressButtonPopup.PopupButton = Button("Cancel", screen.PressButtonPopup.transform, "Cancel", screen.PressButtonPopup.Cancel);
            screen.PressButtonPopup.gameObject.SetActive(false);
            return screen;
        }

        static HeaderSettingElement Header(Transform parent)
        {
            var header = UI<HeaderSettingElement>("Header", parent);
            header.Text = Text("Text", header.transform);
            return header;
        }

        /// <summary>
        /// Because T is constrained to ListValueSettingElement, this layout serves both the plain
        /// and the resolution element. The "&lt;" and "&gt;" buttons step the value, and their
        /// texts become MinusText and PlusText.
        /// </summary>
        static T ListValue<T>(Transform parent) where T : ListValueSettingElement
        {
            var row = UI<T>("ListValue", parent);
            row.Label = Text("Label", row.transform);
            row.MinusText = Button("-", row.transform, "<", row.OnDecreaseValue).buttonText;
            row.ValueText = Text("Value", row.transform);
            row.PlusText = Button("+", row.transform, ">", row.OnIncreaseValue).buttonText;
            return row;
        }

        // A prefab waits switched off beside the rows made from it.
        static T Prefab<T>(T row) where T : Component
        {
            // Returns the same component it was given, so a prefab can be switched off and
            // assigned in one expression.
            row.gameObject.SetActive(false);
            return row;
        }
    }
}
