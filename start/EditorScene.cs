// The host's part for the level editor scene (006_LevelEditor): LEV_LevelEditorCentral with the tools that its fields
// reference, the editor camera over a ground floor, the gizmo, the block list with its block prefabs and paints (blank
// placeholder art), and the editor UI: the toolbar, the block palette, the inspector with the edit, paint and nature
// tools, the status window and the medal times, the save menu's collaborators, and the pause menu. Blocks are on
// layer 0, the ground on layer 8 and the gizmo on layer 7.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Start.SceneParts;

namespace Start
{
    public static class EditorScene
    {
        /// <summary>
        /// Shares LevelEditorUI's constant, so both always name the same scene.
        /// </summary>
        public const string Name = LevelEditorUI.LevelEditorScene;

        /// <summary>
        /// These are layer numbers, not masks; the code turns them into masks with 1 &lt;&lt;
        /// layer. GizmoLayer gives 128, and ~(1 &lt;&lt; GizmoLayer) keeps every layer but 7.
        /// </summary>
        public const int GizmoLayer = 7, GroundLayer = 8;

        // The block list: name, size, what it is to the level (0 none, 1 start, 2 finish, 3 checkpoint) and its block
        // ID in level files, the race's (RaceScene).
        static readonly (string name, Vector3 size, int kind, int id)[] Blocks =
        {
            ("Start", new Vector3(4f, 1f, 4f), 1, RaceScene.StartBlock),
            ("Finish", new Vector3(4f, 1f, 4f), 2, RaceScene.FinishBlock),
            ("Checkpoint", new Vector3(4f, 1f, 1f), 3, RaceScene.CheckpointBlock),
            ("Road", new Vector3(4f, 0.5f, 4f), 0, RaceScene.RoadBlock),
            ("Cube", new Vector3(1f, 1f, 1f), 0, RaceScene.CubeBlock),
        };

        /// <summary>
        /// BlockList adds one MaterialHolder per entry, in this order, to the paint folder, and
        /// PaintTool makes a button for each.
        /// </summary>
        static readonly string[] Paints = { "Red", "Blue", "Green", "Yellow" };

        // The gizmo's handles: arrows along the axes, squares between two of them; the rings have no collider, so the
        // mouse doesn't take them.
        static readonly (string name, Vector3 center, Vector3 size)[] Handles =
        {
            ("X", new Vector3(1.5f, 0f, 0f), new Vector3(2f, 0.4f, 0.4f)),
            ("Y", new Vector3(0f, 1.5f, 0f), new Vector3(0.4f, 2f, 0.4f)),
            ("Z", new Vector3(0f, 0f, 1.5f), new Vector3(0.4f, 0.4f, 2f)),
            ("XY", new Vector3(0.75f, 0.75f, 0f), new Vector3(0.5f, 0.5f, 0.05f)),
            ("YZ", new Vector3(0f, 0.75f, 0.75f), new Vector3(0.05f, 0.5f, 0.5f)),
            ("XZ", new Vector3(0.75f, 0f, 0.75f), new Vector3(0.5f, 0.05f, 0.5f)),
            ("RX", Vector3.zero, Vector3.zero),
            ("RY", Vector3.zero, Vector3.zero),
            ("RZ", Vector3.zero, Vector3.zero),
        };

        // The paints: MaterialHolders of the block list's paint folder, shared as assets are.
        static MaterialHolder Paint(int index) => Assets.Asset<MaterialHolder>("Paint" + Paints[index], paint =>
        {
            paint.localizedName = Paints[index];
            // IDs start at 1: index 0 (Red) gets 1, and index 3 (Yellow) gets 4.
            paint.materialID = index + 1;
            // The material is loaded from Resources under Paints/, with the entry's name.
            paint.material = Resources.Load<Material>("Paints/" + Paints[index]);
        });

        public static void Create()
        {
            var root = new GameObject("LevelEditor");
            // The whole tree is built while inactive, so no component under it runs Awake or
            // OnEnable until the SetActive(true) at the end. By then every field set below is
            // filled.
            root.SetActive(false);
            root.tag = "LevelEditor";
            Add<EventSystem>("EventSystem", root.transform);

            // The hub first: its Update, the mouse ray and the peeked block come before the click script's in a frame.
            var central = root.AddComponent<LEV_LevelEditorCentral>();
            // LevelEditor and LEV_ReturnToMainMenu live on the root beside central; PauseMenu
            // later looks the return component up on this same object.
            root.AddComponent<LevelEditor>().Central = central;
            root.AddComponent<LEV_ReturnToMainMenu>().central = central;
            central.input = root.AddComponent<LEV_Input>();
            central.blockGrab = root.AddComponent<LEV_BlockGrab>();
            // One LEV_DynamicPlacer fills three fields. Gizmo later writes its allGizmos, so it
            // must exist before Gizmo is called.
            central.dynamicPlacer = central.dynamicMergeTerrain = central.TheQuestionOfMotion = root.AddComponent<LEV_DynamicPlacer>();
            central.dynamicPlacer.central = central;
            // Its rays see every layer but the gizmo's, because ~(1 << 7) clears bit 7 only.
            central.dynamicPlacer.raycastLayers = ~(1 << GizmoLayer);
            central.dynamicPlacer.dynamicPlaceSymbolsHolder = Child("DynamicPlaceSymbols", root.transform, false);
            central.selectionMenu = root.AddComponent<LEV_SelectionMenu>();
            central.selectionMenu.central = central;
            central.click = root.AddComponent<LEV_ClickScript>();
            central.click.central = central;
            // Click masks: the gizmo layer gives 128, layer 0 (the blocks) gives 1, and layer 5,
            // Unity's UI layer, gives 32.
            central.click.gizmoLayer = 1 << GizmoLayer;
            central.click.buildingLayer = 1 << 0;
            central.click.UILayer = 1 << 5;
            // One LEV_Selection serves both fields.
            central.selection = central.selectionSet = root.AddComponent<LEV_Selection>();
            central.selection.central = central;
            central.selection.selectionMaterial = Resources.Load<Material>("Editor/Selection");
            central.undoSystem = root.AddComponent<LEV_UndoSystem>();
            central.undoSystem.central = central;
            central.mySpawnManager = root.AddComponent<LEV_SpawnManager>();
            central.mySpawnManager.central = central;
            // The block list, its prefabs and its folders are built here, so Palette and PaintTool
            // can read blockList further down.
            central.mySpawnManager.blockList = BlockList(root.transform);
            root.AddComponent<LEV_PoolManager>().central = central;
            central.palleteSpawner = root.AddComponent<LEV_PaletteSpawner>();
            central.palleteSpawner.central = central;
            central.dynamic = root.AddComponent<LEV_DynamicTicker>();
            central.heldObject = root.AddComponent<LEV_HeldObject>();
            central.dragDropper = root.AddComponent<LEV_DragDropper>();
            central.dragDropper.central = central;
            central.referenceContainer = root.AddComponent<LEV_ReferenceContainer>();
            central.editLocalization = root.AddComponent<LEV_EditLocalization>();
            central.UI = root.AddComponent<LEV_EditorUI>();
            // Fixed editor colours; the inspector, toolbar and settings backgrounds share one dark
            // colour.
            var scheme = root.AddComponent<LEV_ColorScheme>();
            scheme.buttonNormal = new Color(0.85f, 0.85f, 0.85f);
            scheme.buttonHover = Color.white;
            scheme.buttonClick = new Color(0.6f, 0.6f, 0.6f);
            scheme.buttonSelection = new Color(1f, 0.8f, 0.2f);
            scheme.backgroundInspector = scheme.backgroundToolbar = scheme.backgroundSettings = new Color(0.15f, 0.15f, 0.2f);
            scheme.areYouSurePanel = new Color(0.3f, 0.1f, 0.1f);
            central.Cursor = root.AddComponent<LEV_CursorBoy>();
            central.Cursor.central = central;
            root.AddComponent<Storage>();
            // The dial starts switched off.
            root.AddComponent<Properties_Panel>().dial = Child("Dial", root.transform, false);

            // The editor camera over the ground floor, and the level's root.
            central.cam = Add<Camera>("Main Camera", root.transform);
            central.cam.tag = "MainCamera";
            // The camera sits 20 up and 20 back and is pitched 45° down. Its centre ray drops 20
            // while moving 20 forward, so it meets y = 0 at the origin.
            central.cam.transform.SetPositionAndRotation(new Vector3(0f, 20f, -20f), Quaternion.Euler(45f, 0f, 0f));
            // playController and cam share one transform.
            central.playController = central.cam.transform;
            var ground = Add<BoxCollider>("Ground", root.transform);
            ground.gameObject.layer = GroundLayer;
            ground.size = new Vector3(1000f, 1f, 1000f);
            // The 1000 × 1 × 1000 box is centred at y = -0.5, so its top face lies at y = 0. On
            // layer 8 it falls outside the click's building mask (layer 0), but the placer's mask,
            // which leaves out only layer 7, still hits it.
            ground.center = new Vector3(0f, -0.5f, 0f);
            // The renderer added to the ground object is what LEV_PaintGroundFloor gets as its
            // groundFloor.
            root.AddComponent<LEV_PaintGroundFloor>().groundFloor = ground.gameObject.AddComponent<MeshRenderer>();
            central.currentLevelScriptableObject = Add<LEV_LevelRoot>("Level", root.transform);
            // def_currentLevelObject is the level root's own object.
            central.def_currentLevelObject = central.currentLevelScriptableObject.gameObject;
            central.levelGridHandler = Add<LEV_GridHandler>("GridHandler", root.transform);
            central.levelGridHandler.grid = Child("Grid", central.levelGridHandler.transform, false);
            // Of these holders, Connectors, Special and GizmoHolder start active, while CodeEditor
            // and FadeOut start switched off.
            central.codeEditor = Child("CodeEditor", root.transform, false);
            central.connectorContainer = Child("Connectors", root.transform, true).transform;
            central.specialDirectory = Child("Special", root.transform, true).transform;
            central.fadeOut = Child("FadeOut", root.transform, false);
            central.gizmoHolder = Child("GizmoHolder", root.transform, true).transform;
            central.TER_UI = Add<LEV_TogglePanel>("TerrainToggles", root.transform);
            central.TER_DynamicObjects_Panel_Manic = Add<LEV_TogglePanel>("DynamicObjectToggles", root.transform);
            central.container = Add<LEV_TogglePanel>("Container", root.transform);

            // Gizmo needs central.dynamicPlacer, set above. It must also run before Inspector,
            // whose edit menu reads central.movementGizmo.
            Gizmo(central, root.transform);

            var canvas = Add<Canvas>("Canvas", root.transform).transform;
            // The order of these calls matters. Toolbar sets central.toolSwitch, which Inspector
            // needs for its title. Inspector sets menu_settings and menu_save, and PauseMenu sets
            // central_pause; the recolour step reads all three after these calls.
            Toolbar(central, canvas);
            Palette(central, canvas);
            Inspector(central, canvas);
            PauseMenu(central, canvas);
            LevelFilesParts.Create(central, canvas);
            BlockEditParts.Create(central, canvas);
            SkyboxParts.Editor(central, canvas);

            var recolor = root.AddComponent<LEV_RecolorGUI>();
            recolor.central = central;
            // Transform.Find with a plain name looks only at the canvas's direct children, so
            // these names must match the ones Toolbar and Inspector give their panels.
            recolor.toolbar = canvas.Find("Toolbar").GetComponent<Image>();
            recolor.inspector = canvas.Find("Inspector").GetComponent<Image>();
            recolor.settingsPanel = central.menu_settings.GetComponent<Image>();
            recolor.saveLoadPanel = central.menu_save.GetComponent<Image>();
            recolor.pausePanel = central.central_pause.GetComponent<Image>();
            // The confirmation panel is created here and hidden at once.
            recolor.areYouSurePanel = UI<Image>("AreYouSure", canvas);
            recolor.areYouSurePanel.gameObject.SetActive(false);

            // Everything is built and wired, so switching the root on wakes all its active
            // components with their fields set.
            root.SetActive(true);
        }

        /// <summary>
        /// Makes an empty child in the parent's local space (worldPositionStays is false), set
        /// active or not. A child that starts off keeps its components asleep until it is switched
        /// on, even under an active parent.
        /// </summary>
        static GameObject Child(string name, Transform parent, bool active)
        {
            var child = new GameObject(name);
            child.transform.SetParent(parent, false);
            child.SetActive(active);
            return child;
        }

        // The block list with its block prefabs (kept switched off, as prefabs are out of the scene) and its folders.
        static BlockList BlockList(Transform root)
        {
            var list = Add<BlockList>("BlockList", root);
            // The holder is off, so the block prefabs under it neither wake nor render.
            var prefabs = Child("BlockPrefabs", root, false).transform;
            list.blocks = new List<BlockProperties>();
            for (int i = 0; i < Blocks.Length; i++)
            {
                var (name, size, kind, id) = Blocks[i];
                BlockProperties block = BlockEditParts.Block(name, size, prefabs);
                // blockID is the level-file ID taken from RaceScene; the list index becomes
                // assetID and imageID below.
                block.blockID = id;
                // kind sets at most one flag. Checkpoint (3) sets only isCheckpoint, and Road and
                // Cube (0) set none.
                block.isStart = kind == 1;
                block.isFinish = kind == 2;
                block.isCheckpoint = kind == 3;
                // Both IDs are the list index, so Start is 0 and Cube is 4. Palette passes the
                // same index to PlaceFromPalette, so the two must stay in step.
                block.myID.assetID = block.myID.imageID = i;
                list.blocks.Add(block);
            }
            // The last entry, Cube, doubles as the error block.
            list.errorBlock = list.blocks[list.blocks.Count - 1];
            list.globalBlocksFolder = Add<BlocksFolder>("Blocks", list.transform);
            // A new list holding the same blocks, so adding to or removing from one list leaves
            // the other unchanged.
            list.globalBlocksFolder.blocks = new List<BlockProperties>(list.blocks);
            list.globalTreeFolder = Add<BlocksFolder>("Trees", list.transform);
            list.globalPaintFolder = Add<BlocksFolder>("Paints", list.transform);
            list.globalPaintFolder.materials = new List<MaterialHolder>();
            // Paint(i) returns the shared MaterialHolder asset for each entry of Paints, in array
            // order.
            for (int i = 0; i < Paints.Length; i++) list.globalPaintFolder.materials.Add(Paint(i));
            list.isBeta = Child("IsBeta", list.transform, true);
            return list;
        }

        // The gizmo sits on the selection's pivot: LEV_GizmoHandler with its nine handles, the grid steps and its helpers.
        static void Gizmo(LEV_LevelEditorCentral central, Transform root)
        {
            // One LEV_Pivot serves both fields. The gizmo is made its child, so it moves with the
            // pivot.
            central.repivotize = central.mypivot = Add<LEV_Pivot>("Pivot", root);
            var gizmo = central.movementGizmo = Add<LEV_GizmoHandler>("Gizmo", central.repivotize.transform);
            gizmo.central = central;
            gizmo.motherGizmo = gizmo.transform;
            // The XZ and Y lists hold the same five steps, each starting at 1. EditTool wires
            // CycleGridXZ, CycleGridY and CycleGridR to buttons.
            gizmo.list_gridXZ = new List<float> { 1f, 0.5f, 0.25f, 2f, 4f };
            gizmo.list_gridY = new List<float> { 1f, 0.5f, 0.25f, 2f, 4f };
            gizmo.list_gridR = new List<float> { 1f / 90f, 1f / 45f, 1f / 15f, 1f / 5f, 1f };
            // Like the placer's mask, this leaves out only the gizmo layer.
            gizmo.dynamicPlaceRay = ~(1 << GizmoLayer);
            gizmo.translationGizmos = Child("Translation", gizmo.transform, true);
            gizmo.rotationGizmos = Child("Rotation", gizmo.transform, true);
            var single = new LEV_SingleGizmo[Handles.Length];
            // Entries 0–5 (X to XZ) go under Translation and 6–8 (RX to RZ) under Rotation. Each
            // gets layer 7, a renderer, its own material Editor/Gizmo plus its name, and the
            // shared hover material.
            for (int i = 0; i < Handles.Length; i++)
            {
                var (name, center, size) = Handles[i];
                single[i] = Add<LEV_SingleGizmo>(name, (i < 6 ? gizmo.translationGizmos : gizmo.rotationGizmos).transform);
                single[i].gameObject.layer = GizmoLayer;
                single[i].renderdude = single[i].gameObject.AddComponent<MeshRenderer>();
                single[i].renderdude.sharedMaterial = Resources.Load<Material>("Editor/Gizmo" + name);
                single[i].hover = Resources.Load<Material>("Editor/GizmoHover");
                // A zero size means no collider. The three rings get none, so a ray on the gizmo
                // layer can only hit the six translation handles.
                if (size != Vector3.zero)
                {
                    var handle = single[i].gameObject.AddComponent<BoxCollider>();
                    // The box is offset from the gizmo's centre. X, for example, is 2 long and
                    // centred 1.5 out, so it spans x = 0.5 to 2.5.
                    handle.center = center;
                    handle.size = size;
                }
            }
            // These indices follow the order of Handles; reordering that array would put handles
            // in the wrong fields.
            gizmo.Xgizmo = single[0];
            gizmo.Ygizmo = single[1];
            gizmo.Zgizmo = single[2];
            gizmo.XYgizmo = single[3];
            gizmo.YZgizmo = single[4];
            gizmo.XZgizmo = single[5];
            gizmo.RXgizmo = single[6];
            gizmo.RYgizmo = single[7];
            gizmo.RZgizmo = single[8];
            // The placer gets a list copy of all nine handles.
            central.dynamicPlacer.allGizmos = new List<LEV_SingleGizmo>(single);
            gizmo.debugLine = Add<LineRenderer>("DebugLine", gizmo.transform);
            gizmo.debugPlane = Child("DebugPlane", gizmo.transform, false).transform;
            // This helper is parented to the editor root, not to the gizmo, so it does not follow
            // the pivot.
            gizmo.gridHeightHelper = Child("GridHeightHelper", root, true).transform;
        }

        // An editor button: the pointer's hover and click go to the LEV_CustomButton, whose onClick holds the action.
        public static LEV_CustomButton EditorButton(string name, Transform parent, string label, LEV_LevelEditorCentral central, UnityAction action = null)
        {
            var button = UI<LEV_CustomButton>(name, parent);
            button.central = central;
            // The Image added here is both what the button draws and its stored buttonImage.
            button.buttonImage = button.gameObject.AddComponent<Image>();
            button.isInteractable = true;
            Text("Label", button.transform, label);
            // With no action, no listener is added here; the Delete button adds its own
            // afterwards.
            if (action != null) button.onClick.AddListener(action);
            return button;
        }

        // The toolbar: the tool switch's buttons (each with its highlight), undo, redo and the pause menu.
        static void Toolbar(LEV_LevelEditorCentral central, Transform canvas)
        {
            var toolbar = UI<Image>("Toolbar", canvas).transform;
            var tools = central.toolSwitch = toolbar.gameObject.AddComponent<LEV_ToolSwitch>();
            tools.central = central;
            tools.currentTool = 1;
            LEV_CustomButton Tool(string name, string label)
            {
                LEV_CustomButton button = EditorButton(name, toolbar, label, central);
                // Each tool button gets a highlight panel child that carries an Animation.
                Panel("highlight", button.transform).gameObject.AddComponent<Animation>();
                return button;
            }
            tools.button_edit = Tool("EditTool", "Edit");
            tools.button_paint = Tool("PaintTool", "Paint");
            tools.button_nature_gun = Tool("NatureGun", "Nature");
            tools.button_settings = Tool("SettingsTool", "Settings");
            tools.button_save = Tool("Save", "Save");
            tools.button_load = Tool("Load", "Load");
            // Undo, Redo and Menu bind method groups at this point, so undoSystem and toolSwitch
            // must already be set.
            EditorButton("Undo", toolbar, "Undo", central, central.undoSystem.Undo);
            EditorButton("Redo", toolbar, "Redo", central, central.undoSystem.Redo);
            EditorButton("Menu", toolbar, "Menu", central, tools.EnablePauseMenu);
        }

        // The block palette: a button for each block of the block list places it where the mouse points.
        static void Palette(LEV_LevelEditorCentral central, Transform canvas)
        {
            var palette = Panel("Palette", canvas);
            List<BlockProperties> blocks = central.mySpawnManager.blockList.blocks;
            for (int i = 0; i < blocks.Count; i++)
            {
                // A per-iteration copy. Without it every lambda would capture the one loop
                // variable i and pass blocks.Count, which is 5. With it, the Road button passes 3.
                int assetID = i;
                EditorButton(blocks[i].name, palette, blocks[i].name, central, () => central.palleteSpawner.PlaceFromPalette(assetID));
            }
        }

        // The inspector: its title and tooltip, the status window, the tools' menus (edit: grid, scale, rotation and
        // delete; paint: the paints; nature: the nature gun), the settings, save and load menus and the medal times.
        static void Inspector(LEV_LevelEditorCentral central, Transform canvas)
        {
            var inspector = UI<Image>("Inspector", canvas).transform;
            central.toolSwitch.inspectorTitle = (TextMeshProUGUI)Text("InspectorTitle", inspector, "Inspector");
            var tooltips = inspector.gameObject.AddComponent<LEV_Tooltips>();
            tooltips.central = central;
            tooltips.tooltip = (TextMeshProUGUI)Text("Tooltip", inspector);
            central.statusWindow = UI<LEV_StatusWindow>("Status", inspector);
            central.statusWindow.central = central;
            central.statusWindow.counts = (TextMeshProUGUI)Text("Counts", central.statusWindow.transform);
            central.statusWindow.selected = (TextMeshProUGUI)Text("Selected", central.statusWindow.transform);

            // Only the edit menu starts visible; the paint and nature menus start switched off.
            central.menu_editTool = Panel("EditMenu", inspector).gameObject;
            EditTool(central, central.menu_editTool.transform);
            central.menu_paintTool = Panel("PaintMenu", inspector, false).gameObject;
            PaintTool(central, central.menu_paintTool.transform);
            central.menu_natureTool = Panel("NatureMenu", inspector, false).gameObject;
            NatureGun(central, central.menu_natureTool.transform);

            // The settings, save and load menus all start hidden.
            central.menu_settings = UI<Image>("SettingsMenu", inspector).gameObject;
            central.menu_settings.SetActive(false);
            central.settingsStuff = central.menu_settings.AddComponent<LEV_SettingsMenu>();
            central.settingsStuff.central = central;
            // The Back button gets no click action here.
            central.settingsStuff.exitButton = EditorButton("ExitSettings", central.menu_settings.transform, "Back", central);
            central.menu_save = UI<Image>("SaveMenu", inspector).gameObject;
            central.menu_save.SetActive(false);
            central.menu_load = Panel("LoadMenu", inspector, false).gameObject;

            MedalTimes(central, inspector);
            // The save menu holds the level's author and collaborators.
            var collaborators = UI<LEV_CollaboratorsPanel>("Collaborators", central.menu_save.transform);
            collaborators.central = central;
            collaborators.previewOutput = (TextMeshProUGUI)Text("AuthorLine", collaborators.transform);
            collaborators.authorInput = UI<TMP_InputField>("Author", collaborators.transform);
            collaborators.collaboratorsInput = UI<TMP_InputField>("Collaborators", collaborators.transform);
            collaborators.overrideInput = UI<TMP_InputField>("OverrideName", collaborators.transform);
        }

        static void EditTool(LEV_LevelEditorCentral central, Transform menu)
        {
            LEV_GizmoHandler gizmo = central.movementGizmo;
            var grid = Panel("Grid", menu);
            // One grid panel serves as both gridButtons and snapGridButtons.
            gizmo.gridButtons = gizmo.snapGridButtons = grid.gameObject;
            gizmo.value_XZ = (TextMeshProUGUI)Text("GridXZ", grid);
            gizmo.value_Y = (TextMeshProUGUI)Text("GridY", grid);
            gizmo.value_R = (TextMeshProUGUI)Text("GridR", grid);
            gizmo.gridHeigthTooltip = (TextMeshProUGUI)Text("GridHeight", grid);
            gizmo.gizmoMode = Panel("GizmoMode", grid, false).gameObject;
            // The Rotate and Drag mode buttons get no click action here.
            gizmo.rotateButton = EditorButton("RotateMode", grid, "Rotate", central);
            gizmo.dragButton = EditorButton("DragMode", grid, "Drag", central);
            EditorButton("CycleGridXZ", grid, "Grid XZ", central, gizmo.CycleGridXZ);
            EditorButton("CycleGridY", grid, "Grid Y", central, gizmo.CycleGridY);
            EditorButton("CycleGridR", grid, "Grid R", central, gizmo.CycleGridR);

            var scaling = UI<LEV_ScalingPanel>("Scaling", menu);
            scaling.central = central;
            // Each scale button passes its own factor to ScaleSelected. +10% passes 1.1, and -50%
            // (stored in min100) passes 0.5.
            LEV_CustomButton Scale(string name, string label, float factor) => EditorButton(name, scaling.transform, label, central, () => scaling.ScaleSelected(factor));
            scaling.plus1 = Scale("ScaleUp1", "+1%", 1.01f);
            scaling.plus10 = Scale("ScaleUp10", "+10%", 1.1f);
            scaling.plus100 = Scale("ScaleUp100", "+100%", 2f);
            scaling.min1 = Scale("ScaleDown1", "-1%", 0.99f);
            scaling.min10 = Scale("ScaleDown10", "-10%", 0.9f);
            scaling.min100 = Scale("ScaleDown100", "-50%", 0.5f);

            var rotation = central.rotateFlip = UI<LEV_RotateFlip>("Rotation", menu);
            rotation.central = central;
            EditorButton("Rotate", rotation.transform, "Rotate (R)", central, central.RotateSelection);
            // Only the button's Image is kept as pivotButton; the click goes to SwapPivot.
            rotation.pivotButton = EditorButton("Pivot", rotation.transform, "Pivot", central, rotation.SwapPivot).buttonImage;
            var globalRotation = Panel("GlobalRotation", rotation.transform);
            rotation.globalRotationLabel = (TextMeshProUGUI)Text("GlobalRotationLabel", globalRotation, "Global rotation");
            // The label is empty because globalRotationLabel carries the text. Both the toggle's
            // Image and its object are stored.
            LEV_CustomButton toggle = EditorButton("GlobalRotationToggle", globalRotation, "", central, rotation.ToggleGlobalRotation);
            rotation.globalRotationButton = toggle.buttonImage;
            rotation.globalRotationButtonActualButton = toggle.gameObject;

            // The listener is added after the button exists because its target, DeleteHelper, sits
            // on the button's own object.
            var delete = EditorButton("Delete", menu, "Delete", central);
            var deleteHelper = delete.gameObject.AddComponent<DeleteHelper>();
            deleteHelper.central = central;
            delete.onClick.AddListener(deleteHelper.LoadProperties);
        }

        static void PaintTool(LEV_LevelEditorCentral central, Transform menu)
        {
            // One LEV_PaintTool on the menu fills both paintStuff and presetter.
            central.paintStuff = central.presetter = menu.gameObject.AddComponent<LEV_PaintTool>();
            central.paintStuff.central = central;
            central.paintStuff.paintPreview = UI<PaintPreview>("PaintPreview", menu);
            central.paintStuff.paintPreview.central = central;
            central.paintStuff.paintPreview.view = Child("View", central.paintStuff.paintPreview.transform, false);
            // There is one button per paint in the block list's paint folder, so BlockList must
            // have run first. The label is the localized name, and the click passes the material's
            // name to PressColorOrTexture.
            foreach (MaterialHolder paint in central.mySpawnManager.blockList.globalPaintFolder.materials)
            {
                // The name is copied to a local so each lambda keeps its own.
                string name = paint.material.name;
                EditorButton("Paint" + name, menu, paint.localizedName, central, () => central.paintStuff.paintPreview.PressColorOrTexture(name));
            }
        }

        // The nature gun: its model, modes and settings, and the panel it reads whether its inspector header is open.
        static void NatureGun(LEV_LevelEditorCentral central, Transform menu)
        {
            var gun = central.natureGun = Add<LEV_TREEGUNNN>("NatureGun", menu);
            gun.central = central;
            var dynamicObject = gun.gameObject.AddComponent<DynamicObject>();
            dynamicObject.inspector = Child("GunInspector", gun.transform, false).transform;
            // Header holds Header_MainLayout; both are active, but they sit inside the hidden
            // GunInspector.
            Child("Header_MainLayout", Child("Header", dynamicObject.inspector, true).transform, true);
            gun.currentBlockBeingPlanted = gun.gameObject.AddComponent<LEV_TreeGunTreeHolder>();
            // The seed prefab (under a switched-off holder): the seed that flies is its first child, with a model.
            gun.seedPrefab = Add<LEV_TreeSeed>("SeedPrefab", Child("SeedPrefabs", gun.transform, false).transform);
            // The prefab's own LEV_TreeSeed is disabled, while the child Seed carries an enabled
            // one with a Rigidbody and a SphereCollider.
            gun.seedPrefab.enabled = false;
            var seed = Add<LEV_TreeSeed>("Seed", gun.seedPrefab.transform);
            seed.rb = seed.gameObject.AddComponent<Rigidbody>();
            seed.ourCollider = seed.gameObject.AddComponent<SphereCollider>();
            Child("SeedModel", seed.transform, true);
            gun.seedCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
            // The seed pool and the free-index list both start empty.
            gun.seedsPool = new List<LEV_TreeSeed>();
            gun.freeSeeds = new List<int>();
            // The whole gun model starts hidden. The children below that are set active stay
            // invisible until the model is shown.
            gun.treeGunModel = Child("GunModel", gun.transform, false).transform;
            gun.treeGunSpawnPoint = Child("SpawnPoint", gun.treeGunModel, true).transform;
            gun.trigger = Add<MaterialSwapper>("Trigger", gun.treeGunModel).transform;
            gun.lazerParticles = Add<ParticleSystem>("LazerParticles", gun.treeGunModel);
            gun.snoeiParticles = Add<ParticleSystem>("SnoeiParticles", gun.treeGunModel);
            gun.pipetteParticles = Add<ParticleSystem>("PipetteParticles", gun.treeGunModel);
            gun.poofParticles = Add<ParticleSystem>("PoofParticles", gun.treeGunModel);
            gun.modeKnob = Child("ModeKnob", gun.treeGunModel, true).transform;
            // Of the four mode models only NormalGun starts on, and both lamps start off.
            gun.normalGun = Child("NormalGun", gun.treeGunModel, true);
            gun.snoeiGun = Child("SnoeiGun", gun.treeGunModel, false);
            gun.lazerGun = Child("LazerGun", gun.treeGunModel, false);
            gun.pipetteGun = Child("PipetteGun", gun.treeGunModel, false);
            gun.lamp_active = Child("LampActive", gun.treeGunModel, false);
            gun.lamp_inactive = Child("LampInactive", gun.treeGunModel, false);
            gun.regularButton = EditorButton("GunNormal", menu, "Normal", central, gun.GoToNormalMode);
            gun.snoeiButton = EditorButton("GunSnoei", menu, "Snoei", central, gun.GoToSnoeiMode);
            gun.lazerButton = EditorButton("GunLazer", menu, "Lazer", central, gun.GoToLazerMode);
            gun.pipetteButton = EditorButton("GunPipette", menu, "Pipette", central, gun.GoToPipetteMode);
            // The settings button opens and closes its panel through the click action that the gun sets on it.
            gun.settingsButton = EditorButton("GunSettings", menu, "Settings", central);
            gun.treeGunSettings = Panel("GunSettingsPanel", menu, false).gameObject;
            Transform settings = gun.treeGunSettings.transform;
            // The settings toggles have empty labels; their text sits in separate label objects.
            // Each toggle's Image is stored beside the button's object.
            gun.destroyRocksButton = EditorButton("DestroyRocks", settings, "", central, gun.ToggleDestroyRocks).gameObject;
            gun.destroyRocksToggleImage = gun.destroyRocksButton.GetComponent<Image>();
            gun.destroyRocksLabel = Text("DestroyRocksLabel", settings, "Destroy rocks").gameObject;
            gun.plantOnTreesButton = EditorButton("PlantOnTrees", settings, "", central, gun.TogglePlantOnTrees).gameObject;
            gun.plantOnTreesToggleImage = gun.plantOnTreesButton.GetComponent<Image>();
            gun.plantOnTreesLabel = Text("PlantOnTreesLabel", settings, "Plant on trees").gameObject;
            gun.NormalUpButton = EditorButton("NormalUp", settings, "Normal up", central, gun.ToggleOverrideNormalUp).gameObject;
            gun.NormalUpToggleImage = gun.NormalUpButton.GetComponent<Image>();
        }

        // The medal times: LEV_SetGoldSilverBronze with minute, second and hundredth fields per medal, filled from the
        // author's times (LEV_AuthorTimes).
        static void MedalTimes(LEV_LevelEditorCentral central, Transform inspector)
        {
            var medals = UI<LEV_SetGoldSilverBronze>("MedalTimes", inspector);
            medals.central = central;
            // Valid entries show white and invalid ones light yellow.
            medals.colorValid = Color.white;
            medals.colorInvalid = new Color(1f, 1f, 0.4f);
            TMP_InputField Field(string name)
            {
                // Each field gets an Image, which is also set as the field's image.
                var field = UI<TMP_InputField>(name, medals.transform);
                field.image = field.gameObject.AddComponent<Image>();
                return field;
            }
            medals.authorTime = (TextMeshProUGUI)Text("AuthorTime", medals.transform);
            medals.goldMinute = Field("GoldMinute");
            medals.goldSecond = Field("GoldSecond");
            // The hundredth field is stored in goldMillisecond, and silver and bronze follow the
            // same pattern.
            medals.goldMillisecond = Field("GoldHundredth");
            medals.goldTip = (TextMeshProUGUI)Text("GoldTip", medals.transform);
            medals.silverMinute = Field("SilverMinute");
            medals.silverSecond = Field("SilverSecond");
            medals.silverMillisecond = Field("SilverHundredth");
            medals.silverTip = (TextMeshProUGUI)Text("SilverTip", medals.transform);
            medals.bronzeMinute = Field("BronzeMinute");
            medals.bronzeSecond = Field("BronzeSecond");
            medals.bronzeMillisecond = Field("BronzeHundredth");
            medals.bronzeTip = (TextMeshProUGUI)Text("BronzeTip", medals.transform);
            medals.allTip = (TextMeshProUGUI)Text("MedalTip", medals.transform);
            // LEV_AuthorTimes sits on the same object as the medal panel and is given that panel.
            central.authorStuff = medals.gameObject.AddComponent<LEV_AuthorTimes>();
            central.authorStuff.medalPanel = medals;
        }

        // The pause menu (LEV_PauseMenu): continue, or quit to the main menu (LEV_ReturnToMainMenu).
        static void PauseMenu(LEV_LevelEditorCentral central, Transform canvas)
        {
            var pause = UI<Image>("PauseMenu", canvas).gameObject;
            // The pause menu starts hidden; the toolbar's Menu button calls EnablePauseMenu and
            // Continue calls DisablePauseMenu.
            pause.SetActive(false);
            central.central_pause = pause.AddComponent<LEV_PauseMenu>();
            central.central_pause.continueButton = EditorButton("Continue", pause.transform, "Continue", central, central.central_pause.DisablePauseMenu);
            // The return component is looked up on the root, where it was added beside central.
            central.central_pause.quitToMenuButton = EditorButton("QuitToMenu", pause.transform, "Quit to menu", central,
                central.GetComponent<LEV_ReturnToMainMenu>().ReturnToMainMenu);
        }
    }
}
