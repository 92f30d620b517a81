// The level editor's block-edit parts (scene 006_LevelEditor): the blocks whose panels configure them (booster, road
// with pieces A to D, logic gate with an input and an output connector, note block, checkpoint state block, writeable
// sign with its own v18 panel; and start/BlockPanelParts.cs's) as prefab objects of the block list with blank art and
// fixed ids, their palette buttons, the inspector's block panel (UI_BuildingInspector
// with LEV_InspectorGUICreator and the slot prefabs it makes a slot of each bridge value and connector with), and the
// connector tool with the connector manager. The blocks' bridges share the bridge update events, as asset references
// are shared. The race's block list holds the logic gate too (RaceLogicGate).
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Start.SceneParts;
using ValueType = LEV_InspectorBridge.InspectorValueType;

namespace Start
{
    public static class BlockEditParts
    {
        // The block ids of the editor's blocks that the race has no id for (the level lines' eighth field); the
        // others are the race's (RaceBlocks, RaceScene).
        public const int RoadABCDBlock = 8, StateBlockBlock = 11, SignBlock = 14, PendulumBlock = 26, LampBlock = 27,
            StreetLampBlock = 28, FeatherFieldBlock = 29, GiftBlock = 30, SunflowerBlock = 31, MonorailBlock = 32;

        public static EVENT_Int BridgeUpdate => Assets.Asset<EVENT_Int>("BridgeUpdate");
        public static EVENT_Int BridgeUpdateOverrideText => Assets.Asset<EVENT_Int>("BridgeUpdateOverrideText");

        public static void Create(LEV_LevelEditorCentral central, Transform canvas)
        {
            Transform root = central.transform;
            var manager = root.gameObject.AddComponent<ConnectorManager>();
            var tool = root.gameObject.AddComponent<LEV_ConnectorTool>();
            tool.central = central;
            tool.connectorPreview = new GameObject("ConnectorPreview").transform;
            tool.connectorPreview.SetParent(root, false);
            central.blockDisplayCols = Add<LEV_BlockDisplayCols>("BlockDisplayCols", root);

            // The block list's new blocks, each with its palette button.
            BlockList list = central.mySpawnManager.blockList;
            Transform prefabs = list.blocks[0].transform.parent;
            Transform slotPrefabs = Panel("SlotPrefabs", root, false);
            var blocks = new List<(BlockProperties, int)>
            {
                (Booster(prefabs), RaceBlocks.BoosterBlock), (Road(prefabs), RoadABCDBlock), (LogicGate(prefabs, manager), RaceScene.LogicGateBlock),
                (NoteBlock(prefabs), RaceBlocks.NoteBlock), (StateBlock(prefabs), StateBlockBlock), (Sign(prefabs, slotPrefabs), SignBlock),
                (BlockPanelParts.Trasher(prefabs), RaceBlocks.TrasherBlock), (BlockPanelParts.Fan(prefabs), RaceBlocks.FanBlock),
                (BlockPanelParts.Slowster(prefabs), RaceBlocks.SlowsterBlock), (BlockPanelParts.Pendulum(prefabs), PendulumBlock),
                (BlockPanelParts.Lamp(prefabs), LampBlock), (BlockPanelParts.StreetLamp(prefabs), StreetLampBlock),
                (BlockPanelParts.FeatherField(prefabs), FeatherFieldBlock), (BlockPanelParts.Gift(prefabs), GiftBlock),
                (BlockPanelParts.Sunflower(prefabs), SunflowerBlock), (BlockPanelParts.Monorail(prefabs), MonorailBlock),
            };
            foreach ((BlockProperties block, int id) in blocks)
            {
                int assetID = list.blocks.Count;
                block.blockID = id;
                block.myID.assetID = block.myID.imageID = assetID;
                list.blocks.Add(block);
                list.globalBlocksFolder.blocks.Add(block);
                var button = UI<LEV_CustomButton>(block.name, canvas.Find("Palette"));
                button.central = central;
                button.buttonImage = button.gameObject.AddComponent<Image>();
                button.isInteractable = true;
                Text("Label", button.transform, block.name);
                button.onClick.AddListener(() => central.palleteSpawner.PlaceFromPalette(assetID));
            }

            // The slots' hotkey rows: none of the eleven has an action of its own.
            for (int i = 0; i <= 10; i++)
            {
                central.allEditHotkeySections.Add(-1);
                central.allEditHotkeyIDs.Add(-1);
            }
            var panel = UI<UI_BuildingInspector>("BlockPanel", canvas.Find("Inspector"));
            panel.central = central;
            var creator = panel.inspectorGUICreator = UI<LEV_InspectorGUICreator>("Slots", panel.transform);
            creator.title = (TextMeshProUGUI)Text("BlockTitle", panel.transform);
            creator.valueSlot = ValueSlot(slotPrefabs);
            creator.toggleSlot = ToggleSlot(slotPrefabs);
            creator.labelSlot = UI<SLOT_Label>("LabelSlot", slotPrefabs);
            creator.labelSlot.label = (TextMeshProUGUI)Text("Label", creator.labelSlot.transform);
            creator.slotPrefabs = slotPrefabs.gameObject.AddComponent<LEV_SlotPrefabHolder>();
            var connect = creator.connectSlot = UI<SLOT_ConnectButton>("ConnectSlot", slotPrefabs);
            connect.rectTransform = (RectTransform)connect.transform;
            connect.ourToggle = connect.gameObject.AddComponent<Toggle>();
            connect.label = (TextMeshProUGUI)Text("Label", connect.transform);
            connect.number = (TextMeshProUGUI)Text("Number", connect.transform);
            connect.buttonText = (TextMeshProUGUI)Text("Button", connect.transform);
            connect.hotkey = connect.gameObject.AddComponent<LEV_HotkeyButton>();
            connect.hotkey.hotkeyLabel = (TextMeshProUGUI)Text("Hotkey", connect.transform);
        }

        // A slot of a value: its label and number, and the steps down and up.
        static SLOT_Value ValueSlot(Transform parent)
        {
            var slot = UI<SLOT_Value>("ValueSlot", parent);
            slot.rectTransform = (RectTransform)slot.transform;
            slot.label = (TextMeshProUGUI)Text("Label", slot.transform);
            slot.number = (TextMeshProUGUI)Text("Number", slot.transform);
            var minus = UI<Button>("Minus", slot.transform);
            slot.minusArrow = (TextMeshProUGUI)Text("Text", minus.transform);
            minus.onClick.AddListener(slot.ValueMinus);
            var plus = UI<Button>("Plus", slot.transform);
            slot.plusArrow = (TextMeshProUGUI)Text("Text", plus.transform);
            plus.onClick.AddListener(slot.ValuePlus);
            return slot;
        }

        // A slot of an on/off value: the toggle is the slot itself, with its label, number and hotkey.
        static SLOT_Toggle ToggleSlot(Transform parent)
        {
            var slot = UI<SLOT_Toggle>("ToggleSlot", parent);
            slot.rectTransform = (RectTransform)slot.transform;
            slot.ourToggle = slot.gameObject.AddComponent<Toggle>();
            slot.label = (TextMeshProUGUI)Text("Label", slot.transform);
            slot.number = (TextMeshProUGUI)Text("Number", slot.transform);
            slot.hotkey = slot.gameObject.AddComponent<LEV_HotkeyButton>();
            slot.hotkey.hotkeyLabel = (TextMeshProUGUI)Text("Hotkey", slot.transform);
            return slot;
        }

        // A block prefab as the block list holds them: its collider, blank art and bridge.
        public static BlockProperties Block(string name, Vector3 size, Transform parent)
        {
            var block = Add<BlockProperties>(name, parent);
            block.prefabName = name;
            block.UID = "";
            block.isEditor = true;
            block.boundingBoxSize = size;
            block.spawnOffset = new Vector3(0f, size.y / 2f, 0f);
            block.myID.ID = block.myID.IDIterator = -1;
            block.properties = new List<float>();
            block.propertyScripts = new List<BlockEdit>();
            block.gameObject.AddComponent<BoxCollider>().size = size;
            block._renderer = block.gameObject.AddComponent<MeshRenderer>();
            block._renderer.sharedMaterial = Resources.Load<Material>("Blocks/" + name);
            block.gameObject.AddComponent<BlockPointer>().alter = block;
            block.bridge = Add<LEV_InspectorBridge>("Inspector", block.transform);
            block.bridge.localizedName = name;
            block.bridge.externalBridgeUpdate = BridgeUpdate;
            block.bridge.externalBridgeUpdateOverrideText = BridgeUpdateOverrideText;
            return block;
        }

        // A panel of the block: its editor script on the block, reading the block's bridge (each panel declares its own
        // bridge field), among its property scripts.
        public static T Edit<T>(BlockProperties block) where T : BlockEdit
        {
            var edit = block.gameObject.AddComponent<T>();
            typeof(T).GetField("bridge").SetValue(edit, block.bridge);
            block.propertyScripts.Add(edit);
            return edit;
        }

        // A bridge value of the block's panel: its name and type, and for a value its range and step.
        public static void Slot(BlockProperties block, int which, string text, ValueType type, float min = 0f, float max = 0f, float step = 1f, bool loop = false)
        {
            LEV_InspectorBridge bridge = block.bridge;
            typeof(LEV_InspectorBridge).GetField("localizedText" + which).SetValue(bridge, text);
            typeof(LEV_InspectorBridge).GetField("type" + which).SetValue(bridge, type);
            typeof(LEV_InspectorBridge).GetField("detailedSettings" + which).SetValue(bridge, new InspectorValueSettingsV16
            {
                useV16valueSettings = true, minMaxRange = new Vector2(min, max), step = step, loopValues = loop, roundValues = step >= 1f,
            });
        }

        public static GameObject Part(string name, Transform parent, Vector3 position, Vector3 size)
        {
            var part = new GameObject(name);
            part.transform.SetParent(parent, false);
            part.transform.localPosition = position;
            part.transform.localScale = size;
            part.AddComponent<MeshRenderer>().sharedMaterial = Resources.Load<Material>("Blocks/" + name);
            return part;
        }

        public static BlockProperties Booster(Transform parent)
        {
            BlockProperties block = Block("Booster", new Vector3(2f, 0.5f, 4f), parent);
            var edit = Edit<BlockEdit_Booster>(block);
            edit.boostScript = block.gameObject.AddComponent<global::Booster>();
            edit.maxVelocity = 100f;
            edit.acceleration = 20f;
            Slot(block, 1, "Max velocity", ValueType.Value, 0f, 300f, 10f);
            Slot(block, 2, "Acceleration", ValueType.Value, 0f, 100f, 5f);
            Slot(block, 3, "Affect soapboxes", ValueType.Toggle);
            Slot(block, 4, "Affect objects", ValueType.Toggle);
            return block;
        }

        // The road's pieces A to D, A on at first; one piece at least stays on.
        static BlockProperties Road(Transform parent)
        {
            BlockProperties block = Block("RoadABCD", new Vector3(4f, 0.5f, 4f), parent);
            var edit = block.gameObject.AddComponent<BlockEdit_RoadABCD_NEW>();
            edit.blockMode = BlockEdit_RoadABCD_NEW.ToggleMode.KeepOneActive;
            edit.blockPieces = new List<GameObject>();
            edit.blockPieceBridgeNR = new List<int>();
            for (int i = 0; i < 4; i++)
            {
                string piece = "Road " + (char)('A' + i);
                GameObject part = Part(piece, block.transform, Vector3.zero, Vector3.one);
                part.SetActive(i == 0);
                edit.blockPieces.Add(part);
                edit.blockPieceBridgeNR.Add(i);
                Slot(block, i, piece, ValueType.Toggle);
            }
            block.propertyScripts.Add(edit);
            return block;
        }

        static Connector_Base Connector(string name, int id, BlockProperties block, Vector3 position, ConnectionTypeEnum type)
        {
            var connector = Add<Connector_Base>(name, block.transform);
            connector.localConnectorID = id;
            connector.gameObject.layer = EditorScene.GizmoLayer;
            connector.transform.localPosition = position;
            connector.localBlockProperties = block;
            connector.connectionType = type;
            connector.connectorCollider = connector.gameObject.AddComponent<BoxCollider>();
            ((BoxCollider)connector.connectorCollider).size = new Vector3(0.5f, 0.5f, 0.5f);
            connector.gameObject.AddComponent<MeshRenderer>().sharedMaterial = Resources.Load<Material>("Editor/Connector");
            return connector;
        }

        // The logic gate: its brain with the two input triggers and the trigger markers, its on and off objects, and
        // the connectors: the output leads to the blocks it switches, the input is where another gate's output joins.
        public static BlockProperties LogicGate(Transform parent, ConnectorManager manager)
        {
            BlockProperties block = Block("LogicGate", new Vector3(2f, 1f, 2f), parent);
            block.connectorManager = manager;
            var brain = block.gameObject.AddComponent<v16BallLogicBrain>();
            brain.properties = block;
            BlockTriggerLogicGate Input(string name)
            {
                GameObject input = Part(name, block.transform, Vector3.zero, Vector3.one);
                input.AddComponent<BoxCollider>().isTrigger = true;
                var trigger = input.AddComponent<BlockTriggerLogicGate>();
                trigger.properties = block;
                trigger.owner = block.gameObject;
                return trigger;
            }
            brain.input1 = Input("GateInput1");
            brain.input2 = Input("GateInput2");
            brain.input1selector = Part("Input1Selector", brain.input1.transform, Vector3.zero, Vector3.one);
            brain.input1glow = Part("Input1Glow", brain.input1.transform, Vector3.zero, Vector3.one);
            brain.input2selector = Part("Input2Selector", brain.input2.transform, Vector3.zero, Vector3.one);
            brain.input2glow = Part("Input2Glow", brain.input2.transform, Vector3.zero, Vector3.one);
            brain.blueTrigger1 = Part("BlueTrigger1", block.transform, Vector3.zero, Vector3.one);
            brain.blueTrigger2 = Part("BlueTrigger2", block.transform, Vector3.zero, Vector3.one);
            brain.redTrigger1 = Part("RedTrigger1", block.transform, Vector3.zero, Vector3.one);
            brain.redTrigger2 = Part("RedTrigger2", block.transform, Vector3.zero, Vector3.one);
            brain.gateObjects = new List<GameObject> { Part("GateBlue", block.transform, Vector3.zero, Vector3.one), Part("GateRed", block.transform, Vector3.zero, Vector3.one) };
            brain.gateObjects_on = new List<GameObject> { Part("GateOn", block.transform, Vector3.zero, Vector3.one) };
            brain.gateObjects_off = new List<GameObject> { Part("GateOff", block.transform, Vector3.zero, Vector3.one) };
            Connector("Output", 0, block, new Vector3(-1.25f, 0f, 0f), ConnectionTypeEnum.TwoWayNormal);
            Connector("Input", 1, block, new Vector3(0f, 0f, -1.25f), ConnectionTypeEnum.TwoWayReversed);

            var edit = Edit<BlockEdit_LogicGate>(block);
            edit.ballLogicBrain = brain;
            edit.NUMBER_behavior = 0;
            edit.NUMBER_gateType = 1;
            edit.NUMBER_invisibleTriggers = 2;
            edit.NUMBER_distance1 = 3;
            edit.NUMBER_distance2 = 4;
            edit.NUMBER_height1 = 5;
            edit.NUMBER_height2 = 6;
            edit.NUMBER_affection = 7;
            Slot(block, 0, "Two inputs", ValueType.Value, 0f, 1f, 1f, true);
            Slot(block, 1, "Gate colour", ValueType.Value, 0f, 1f, 1f, true);
            Slot(block, 2, "Invisible triggers", ValueType.Toggle);
            Slot(block, 3, "Distance 1", ValueType.Value, -50f, 50f, 5f);
            Slot(block, 4, "Distance 2", ValueType.Value, -50f, 50f, 5f);
            Slot(block, 5, "Height 1", ValueType.Value, -50f, 50f, 5f);
            Slot(block, 6, "Height 2", ValueType.Value, -50f, 50f, 5f);
            Slot(block, 7, "Affects", ValueType.Value, 0f, 2f, 1f, true);
            return block;
        }

        // The race's logic gate: the editor's, as a block of the race's block list that the level loader clones.
        public static BlockProperties RaceLogicGate(Transform parent, int id, int sortOrder)
        {
            BlockProperties block = LogicGate(parent, null);
            block.blockID = id;
            block.gameObject.AddComponent<Block>().sortOrder = sortOrder;
            block.gameObject.AddComponent<LevelBlock>().introStart = new GameObject("IntroStart").transform;
            block.GetComponent<LevelBlock>().introStart.SetParent(block.transform, false);
            return block;
        }

        public static BlockProperties NoteBlock(Transform parent)
        {
            BlockProperties block = Block("NoteBlock", new Vector3(1f, 1f, 1f), parent);
            var edit = Edit<BlockEdit_NoteBlock>(block);
            edit.NUMBER_instrument = 0;
            edit.NUMBER_note = 1;
            Slot(block, 0, "Instrument", ValueType.Value, 0f, edit.instrumentNames.Count - 1, 1f, true);
            Slot(block, 1, "Note", ValueType.Value, 0f, 24f, 1f);
            return block;
        }

        // The checkpoint state block: a forcefield with a checkpoint trigger that counts only while the block acts
        // as a checkpoint.
        public static BlockProperties StateBlock(Transform parent)
        {
            BlockProperties block = Block("StateBlock", new Vector3(4f, 4f, 0.5f), parent);
            var edit = Edit<BlockEdit_StateChangeActAsCheckpoint>(block);
            edit.getBaseMaterialFromHere = (MeshRenderer)block._renderer;
            edit.isCheckpointMaterial = Resources.Load<Material>("Blocks/CheckpointForcefield");
            var forcefield = Part("Forcefield", block.transform, Vector3.zero, Vector3.one).AddComponent<CheckpointGlowController>();
            forcefield.rend = forcefield.GetComponent<MeshRenderer>();
            edit.forcefieldMeshes = new List<CheckpointGlowController> { forcefield };
            GameObject trigger = Part("CheckpointTrigger", block.transform, Vector3.zero, Vector3.one);
            trigger.AddComponent<MeshCollider>().isTrigger = true;
            var checkpoint = trigger.AddComponent<BlockTriggerFinishOrCheckpoint>();
            checkpoint.properties = block;
            edit.checkpointScripts = new List<BlockTriggerFinishOrCheckpoint> { checkpoint };
            Slot(block, 0, "Act as checkpoint", ValueType.Toggle);
            return block;
        }

        // A v18 slot of a block's own panel, found through its inspector slot.
        static T V18Slot<T>(string name, Transform parent) where T : SLOT_v18
        {
            var slot = UI<T>(name, parent);
            slot.rectTransform = (RectTransform)slot.transform;
            slot.gameObject.AddComponent<LEV_InspectorSlot>().theSlot = slot;
            return slot;
        }

        // The writeable sign: its text on the sign, and its own panel (a v18 one): slot 0 empty, 1 the page selector,
        // 2 the label, 3 the input field that the sign's text is typed into.
        static BlockProperties Sign(Transform parent, Transform slotPrefabs)
        {
            BlockProperties block = Block("Sign", new Vector3(2f, 2f, 0.2f), parent);
            var edit = block.gameObject.AddComponent<BlockEdit_v18_WriteableSign>();
            edit.KEY_writeableText = "custom.writeablesign";
            edit.writeableText = "Sign";
            edit.signTexts = new List<TextMeshPro> { Add<TextMeshPro>("Text", block.transform) };
            block.propertyScripts.Add(edit);

            var panel = block.inspectorUIprefab = UI<LEV_InspectorGUICreator>("SignPanel", slotPrefabs);
            panel.slots.Add(Panel("Top", panel.transform));
            var pages = V18Slot<SLOT18_PageSelector>("Pages", panel.transform);
            pages.pageNumber = (TextMeshProUGUI)Text("PageNumber", pages.transform, "1");
            UI<Button>("PreviousPage", pages.transform).onClick.AddListener(pages.PreviousPage);
            UI<Button>("NextPage", pages.transform).onClick.AddListener(pages.NextPage);
            panel.slots.Add(pages.rectTransform);
            var label = V18Slot<SLOT_v18_Label>("Label", panel.transform);
            label.label = (TextMeshProUGUI)Text("Text", label.transform);
            label.textValue = "Sign text";
            panel.slots.Add(label.rectTransform);
            var input = V18Slot<SLOT_v18_InputField>("SignText", panel.transform);
            input.gameObject.AddComponent<Image>();
            input.gameObject.AddComponent<LEV_InspectorInputField>();
            input.input = input.gameObject.AddComponent<TMP_InputField>();
            panel.slots.Add(input.rectTransform);
            return block;
        }
    }
}
