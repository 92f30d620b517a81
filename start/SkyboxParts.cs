// The host's part for the skybox: the skybox manager's profiles, one for each skybox of the skybox editor's list
// (SkyboxProfile, blank art; the custom one draws CustomSkyboxCreator's output material), its sun, reflection probes,
// sky objects and level glass, and the custom sky objects' prefabs and materials (SkyboxV17Prefabs,
// SkyboxMaterialsScriptableObject), in the editor and the race; in the level editor also the camera's volumetric light
// that follows the skybox, and the skybox tool (LEV_SkyboxTool) with its option slots, page buttons and Editor_*
// option prefabs, opened from the settings menu.
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Start.SceneParts;

namespace Start
{
    /// <summary>
    /// Editor runs Manager on the editor's SkyboxManager first, then builds the skybox tool and
    /// finally its option prefabs. Manager is public and builds only what lives under the
    /// SkyboxManager's own transform, so it can be called without the editor part.
    /// </summary>
    public static class SkyboxParts
    {
        // The tool's fixed pages (0 to 8); the custom sky objects' pages follow them.
        public const int FixedPages = 9;

        // The option slots that the tool's pages fill by index.
        const int Slots = 21;

        /// <summary>
        /// Manager must come first, because the settings, the camera interface and the tool all
        /// take central.skybox and expect its profiles, sun and probes to exist.
        /// </summary>
        public static void Editor(LEV_LevelEditorCentral central, Transform canvas)
        {
            Manager(central.skybox);
            central.settingsStuff.skybox = central.skybox;
            // The camera gets both a CameraSkyboxInterface and an HxVolumetricCamera, and the
            // interface holds references to the skybox and to that volumetric camera.
            var face = central.cam.gameObject.AddComponent<CameraSkyboxInterface>();
            face.skybox = central.skybox;
            face.volume = central.cam.gameObject.AddComponent<HxVolumetricCamera>();

            // The object loader is created here so that the skybox creator panel can be handed to
            // it a few lines below.
            central.objectLoader = central.gameObject.AddComponent<LEV_ObjectLoader>();
            var tool = UI<LEV_SkyboxTool>("SkyboxTool", canvas);
            tool.central = central;
            // The page count starts at FixedPages, which is 9, covering the fixed pages 0 to 8.
            tool.pageCount = FixedPages;
            // The creator panel is created switched off. The "Skybox editor" button added to the
            // settings menu below calls EnableSkyboxTool.
            Transform panel = Panel("SkyboxCreator", tool.transform, false);
            central.objectLoader.skyboxCreator = panel.gameObject;
            // The cast holds because Text always creates a TextMeshProUGUI, even though it returns
            // the TMP_Text base type.
            tool.pageText = (TextMeshProUGUI)Text("PageText", panel);
            EditorScene.EditorButton("PrevPage", panel, "<", central, tool.PrevPage);
            EditorScene.EditorButton("NextPage", panel, ">", central, tool.NextPage);
            EditorScene.EditorButton("CloseSkyboxTool", panel, "Close", central, tool.DisableSkyboxTool);
            // The refresh button is created without an action and is only stored on the tool.
            tool.refreshSkyboxButton = EditorScene.EditorButton("RefreshSkybox", panel, "Refresh skybox", central);
            tool.optionPanels = new List<RectTransform>();
            // Builds 21 empty slots, Slot0 to Slot20, in index order, since the pages fill slots
            // by index.
            for (int i = 0; i < Slots; i++) tool.optionPanels.Add(Panel("Slot" + i, panel));
            tool.skyboxGameview = Panel("SkyboxGameview", canvas, false).gameObject;
            // Transform.Find returns null when the canvas has no direct child named "Toolbar". The
            // game-view button is created and then hidden at once.
            central.swapToGameviewWindowButton = EditorScene.EditorButton("SwapToGameview", canvas.Find("Toolbar"), "Game view", central);
            central.swapToGameviewWindowButton.gameObject.SetActive(false);
            EditorScene.EditorButton("SkyboxEditor", central.menu_settings.transform, "Skybox editor", central, tool.EnableSkyboxTool);
            Prefabs(tool, central);
        }

        public static void Manager(SkyboxManager skybox)
        {
            Transform root = skybox.transform;
            var custom = skybox.gameObject.AddComponent<CustomSkyboxCreator>();
            // Resources.Load returns null when no material exists at that path, and the custom
            // profile below shares this same material reference.
            custom.outputSkybox = Resources.Load<Material>("Skybox/CustomSkybox");
            skybox.profiles = new List<SkyboxProfile>();
            // One profile is made per profile enum name, and the name alone picks the look. A
            // "Night" prefix gives night lighting, and an "Underwater" suffix switches on fog with
            // HX density 0.5. A name with both gets both.
            foreach (string name in Enum.GetNames(typeof(SkyboxCreator_DataObject.SkyboxCreator_Profiles)))
            {
                bool night = name.StartsWith("Night"), underwater = name.EndsWith("Underwater");
                var profile = Add<SkyboxProfile>("Profile" + name, root);
                // Only "Custom" shares the creator's output material; every other profile loads
                // "Skybox/" plus its name.
                profile.skybox = name == "Custom" ? custom.outputSkybox : Resources.Load<Material>("Skybox/" + name);
                profile.sunEuler = night ? new Vector3(20f, 150f, 0f) : new Vector3(50f, -30f, 0f);
                profile.sunColor = profile.sunColorNoStreetlamps = night ? new Color(0.4f, 0.5f, 0.8f) : new Color(1f, 0.95f, 0.85f);
                profile.sunIntensity = night ? 0.3f : 1.2f;
                profile.shadowIntensity = 0.8f;
                profile.top = night ? new Color(0.05f, 0.07f, 0.15f) : new Color(0.5f, 0.7f, 1f);
                profile.mid = night ? new Color(0.1f, 0.1f, 0.2f) : new Color(0.7f, 0.8f, 0.9f);
                profile.low = night ? new Color(0.05f, 0.05f, 0.1f) : new Color(0.6f, 0.55f, 0.45f);
                // Fog density and colour are set on every profile, but fog is enabled only on
                // underwater ones.
                profile.FOG_Eanbled = underwater;
                profile.FOG_Density = 0.02f;
                profile.FOG_Color = new Color(0.1f, 0.3f, 0.45f);
                profile.HX_Density = underwater ? 0.5f : 0f;
                // Night profiles get the moon, the stars and lamps at brightness 1. Day profiles
                // get the sun and lamps at 0.
                profile.is_night = profile.have_moon = profile.have_stars = night;
                profile.have_sun = !night;
                profile.lampBrightness = night ? 1f : 0f;
                skybox.profiles.Add(profile);
            }
            // Add makes a new GameObject under the manager's root and attaches the component.
            skybox.sun = Add<Light>("Sun", root);
            skybox.volumeLight = skybox.sun.gameObject.AddComponent<HxVolumetricLight>();
            skybox.reflectionProbe = Add<ReflectionProbe>("ReflectionProbe", root);
            skybox.reflectionProbe_realTime = Add<ReflectionProbe>("RealtimeReflectionProbe", root);
            // The baker's refProbe is the realtime probe it sits on.
            skybox.reflectionProbe_realTime.gameObject.AddComponent<ReflectionProbeBaker>().refProbe = skybox.reflectionProbe_realTime;
            // A new GameObject already has a Transform, so Add<Transform> returns that one through
            // GetComponent instead of adding a second.
            skybox.skyObjects = Add<Transform>("SkyObjects", root);
            skybox.sun_object = Add<Transform>("SunObject", root).gameObject;
            skybox.brightsun_object = Add<Transform>("BrightSunObject", root).gameObject;
            skybox.moon_object = Add<Transform>("MoonObject", root).gameObject;
            skybox.stars_object = Add<Transform>("StarsObject", root).gameObject;
            skybox.lazercity_object = Add<Transform>("LazerCityObject", root).gameObject;
            skybox.lazercity_backlight = Add<Transform>("LazerCityBacklight", root).gameObject;
            skybox.cloud_overcast = Add<Transform>("CloudOvercast", root).gameObject;
            skybox.bloodmoon_object = Add<Transform>("BloodMoonObject", root).gameObject;
            // The level's glass border; its collider keeps the size that the settings menu gives it, and no ray takes it.
            var glass = Add<BoxCollider>("Glass", root);
            glass.enabled = false;
            skybox.glass = glass.gameObject;
            // The border glass colour is set on levelColors, which this code does not create and
            // so must already exist.
            skybox.levelColors.colorBorderGlass = new Color(0.6f, 0.8f, 1f);

            // The custom sky objects: a prefab for each sky object type, with a material for each clip plane.
            var prefabs = Add<SkyboxV17Prefabs>("SkyboxV17Prefabs", root);
            // Enum.GetNames returns names in order of the enum's values, so the material list
            // follows that order, each loaded from "SkyObjects/Clip" plus its name.
            prefabs.materials = Assets.Asset<SkyboxMaterialsScriptableObject>("SkyboxMaterials", materials =>
            {
                materials.list = new List<Material>();
                foreach (string clip in Enum.GetNames(typeof(SkyboxCreator_DataObject_SkyObject.ClipPlaneModifier)))
                    materials.list.Add(Resources.Load<Material>("SkyObjects/Clip" + clip));
            });
            // The prefab holder is switched off, so the sky object prefabs under it stay inactive.
            var holder = Add<Transform>("SkyObjectPrefabs", prefabs.transform);
            holder.gameObject.SetActive(false);
            prefabs.skyboxObjects = new List<SkyboxV17Object>();
            // One prefab per sky object type, in enum value order, each with a MeshRenderer on a
            // child named "Renderer".
            foreach (string type in Enum.GetNames(typeof(SkyboxCreator_DataObject_SkyObject.SkyObjectType)))
            {
                var skyObject = Add<SkyboxV17Object>("SkyObject" + type, holder);
                skyObject.childRenderer = Add<MeshRenderer>("Renderer", skyObject.transform);
                prefabs.skyboxObjects.Add(skyObject);
            }
        }

        // The option prefabs that the tool's pages are built of, kept switched off out of the panel.
        static void Prefabs(LEV_SkyboxTool tool, LEV_LevelEditorCentral central)
        {
            // The prefabs' parent is created switched off, under the tool's transform rather than
            // the creator panel.
            Transform prefabs = Panel("SkyboxEditorPrefabs", tool.transform, false);
            tool.titlePrefab = Label("Editor_Title", prefabs);
            tool.title2Prefab = Label("Editor_Title2", prefabs);
            tool.helpTextPrefab = Label("Editor_HelpText", prefabs);
            tool.helpText2Prefab = Label("Editor_HelpText2", prefabs);
            // The normal and the small button prefabs are built the same way, with empty text.
            tool.buttonPrefab = OptionButton("Editor_Button", prefabs, "", central);
            tool.buttonPrefabSmall = OptionButton("Editor_ButtonSmall", prefabs, "", central);

            // A chained assignment: choice and tool.enumPrefab are the same object, and the same
            // holds for check, stepper, number, color and vector below.
            var choice = tool.enumPrefab = UI<Editor_Enum>("Editor_Enum", prefabs);
            choice.value = (TextMeshProUGUI)Text("Value", choice.transform);
            EditorScene.EditorButton("EnumPrevious", choice.transform, "<", central, choice.Previous);
            EditorScene.EditorButton("EnumNext", choice.transform, ">", central, choice.Next);

            var check = tool.boolPrefab = UI<Editor_Bool>("Editor_Bool", prefabs);
            check.label = (TextMeshProUGUI)Text("Label", check.transform);
            // The toggle shows the toggle button's own image, and the two sprites are loaded for
            // its on and off states.
            check.toggleImage = EditorScene.EditorButton("BoolToggle", check.transform, "", central, check.Toggle).buttonImage;
            check.toggleOn = Resources.Load<Sprite>("SkyboxEditor/ToggleOn");
            check.toggleOff = Resources.Load<Sprite>("SkyboxEditor/ToggleOff");

            var stepper = tool.valuePrefab = UI<Editor_Value>("Editor_Value", prefabs);
            stepper.label = (TextMeshProUGUI)Text("Label", stepper.transform);
            stepper.value = (TextMeshProUGUI)Text("Value", stepper.transform);
            // Each stepper button gets its listener on the editor button's onClick: r1 calls
            // Previous, r2 calls Next and r3 calls Allow.
            stepper.r1 = OptionButton("ValuePrevious", stepper.transform, "<", central);
            stepper.r1.customButton.onClick.AddListener(stepper.Previous);
            stepper.r2 = OptionButton("ValueNext", stepper.transform, ">", central);
            stepper.r2.customButton.onClick.AddListener(stepper.Next);
            stepper.r3 = OptionButton("ValueAllow", stepper.transform, "", central);
            stepper.r3.customButton.onClick.AddListener(stepper.Allow);

            var number = tool.inputNumberPrefab = UI<Editor_Inputnumber>("Editor_Inputnumber", prefabs);
            number.label = (TextMeshProUGUI)Text("Label", number.transform);
            number.inputfield = UI<TMP_InputField>("NumberInput", number.transform);

            // The colour option has three channel inputs, a swatch, an HDR icon and HSV and hex
            // parts. Its r1 to r3 buttons get no listener here.
            var color = tool.colorPrefab = UI<Editor_ColorOption>("Editor_ColorOption", prefabs);
            color.label = (TextMeshProUGUI)Text("Label", color.transform);
            color.inputR = UI<TMP_InputField>("ColorR", color.transform);
            color.inputG = UI<TMP_InputField>("ColorG", color.transform);
            color.inputB = UI<TMP_InputField>("ColorB", color.transform);
            color.colorImage = UI<Image>("Swatch", color.transform);
            color.hdrIcon = UI<Image>("HDR", color.transform);
            color.hsv = UI<Editor_SkyboxEditorBase>("HSV", color.transform);
            color.hex = UI<Editor_SkyboxEditorBase>("Hex", color.transform);
            color.r1 = OptionButton("ColorR1", color.transform, "", central);
            color.r2 = OptionButton("ColorR2", color.transform, "", central);
            color.r3 = OptionButton("ColorR3", color.transform, "", central);

            // The vector option mirrors the colour option: three inputs, three
            // Editor_SkyboxEditorBase parts and three buttons without listeners.
            var vector = tool.vectorPrefab = UI<Editor_VectorOption>("Editor_VectorOption", prefabs);
            vector.label = (TextMeshProUGUI)Text("Label", vector.transform);
            vector.inputX = UI<TMP_InputField>("VectorX", vector.transform);
            vector.inputY = UI<TMP_InputField>("VectorY", vector.transform);
            vector.inputZ = UI<TMP_InputField>("VectorZ", vector.transform);
            vector.input1 = UI<Editor_SkyboxEditorBase>("X", vector.transform);
            vector.input2 = UI<Editor_SkyboxEditorBase>("Y", vector.transform);
            vector.input3 = UI<Editor_SkyboxEditorBase>("Z", vector.transform);
            vector.r1 = OptionButton("VectorR1", vector.transform, "", central);
            vector.r2 = OptionButton("VectorR2", vector.transform, "", central);
            vector.r3 = OptionButton("VectorR3", vector.transform, "", central);
        }

        static Editor_Label Label(string name, Transform parent)
        {
            var label = UI<Editor_Label>(name, parent);
            label.label = (TextMeshProUGUI)Text("Text", label.transform);
            return label;
        }

        // An option's button: the editor button's click raises the option's change.
        static Editor_Button OptionButton(string name, Transform parent, string text, LEV_LevelEditorCentral central)
        {
            // The Editor_Button is added to the same object as the editor button and keeps a
            // reference to it.
            LEV_CustomButton custom = EditorScene.EditorButton(name, parent, text, central);
            var button = custom.gameObject.AddComponent<Editor_Button>();
            button.customButton = custom;
            // This relies on the editor button having a direct child named "Label" with a
            // TextMeshProUGUI. Find returns null otherwise, and GetComponent on null would throw.
            button.buttonLabel = custom.transform.Find("Label").GetComponent<TextMeshProUGUI>();
            return button;
        }
    }
}
