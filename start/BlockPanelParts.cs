// More of the level editor's block-edit parts (scene 006_LevelEditor), as start/BlockEditParts.cs makes them: block
// prefabs with blank art, each with its panel script and the bridge values of its slots. The trasher (its particles
// toggle), the fan (colour, range, force), the slowster (top speed, acceleration, what it affects) and the gift (its
// type and index) are the race's blocks too (start/RaceBlocks.cs), so a level made in the editor races with their
// panels' values. The editor only: the pendulum (cycle offset), the lamp (custom light), the street lamp (always on),
// the feather field, the sunflower that turns to the sun and the monorail (colour, speed, wait for the start).
using System.Collections.Generic;
using UnityEngine;
using static Start.BlockEditParts;
using static Start.SceneParts;
using ValueType = LEV_InspectorBridge.InspectorValueType;

namespace Start
{
    public static class BlockPanelParts
    {
        // The trasher with its poof, and its particles toggle (on at first), which also shows its glow.
        public static BlockProperties Trasher(Transform parent)
        {
            BlockProperties block = Block("Trasher", new Vector3(4f, 4f, 4f), parent);
            var trasher = block.gameObject.AddComponent<global::Trasher>();
            trasher.poofParticles = Add<ParticleSystem>("Poof", block.transform);
            var edit = trasher.doParticlesScript = Edit<BlockEdit_GenericToggle>(block);
            var glow = block.gameObject.AddComponent<TrasherDisableGlow>();
            glow.toggle = edit;
            glow.disableThese = new List<GameObject> { Part("Glow", block.transform, Vector3.zero, Vector3.one) };
            Slot(block, 1, "Particles", ValueType.Toggle);
            return block;
        }

        // The fan blows up through its range; its blades take one of three colours, its range markers show in the editor.
        public static BlockProperties Fan(Transform parent)
        {
            BlockProperties block = Block("Fan", new Vector3(4f, 1f, 4f), parent);
            var fan = block.gameObject.AddComponent<global::Fan>();
            fan.localDirection = Vector3.up;
            fan.acceleration = 30f;
            fan.triggerCollider = block.GetComponent<BoxCollider>();
            fan.fanMaterials = new List<Material> { Resources.Load<Material>("Blocks/FanGrey"), Resources.Load<Material>("Blocks/FanBlue"), Resources.Load<Material>("Blocks/FanRed") };
            fan.fanRenderers = new List<MeshRenderer> { Part("Blades", block.transform, Vector3.zero, Vector3.one).GetComponent<MeshRenderer>() };
            fan.debugRangeShower = Part("RangeTop", block.transform, Vector3.zero, Vector3.one).transform;
            fan.debugRangeShowerBot = Part("RangeBottom", block.transform, Vector3.zero, Vector3.one).transform;
            var edit = Edit<BlockEdit_Fan>(block);
            edit.fanScript = fan;
            edit.fanRange = 20f;
            edit.fanForce = 60f;
            var editorOnly = block.gameObject.AddComponent<BlockEdit_DisableGameObjects>();
            editorOnly.editorObjects = new List<GameObject> { fan.debugRangeShower.gameObject, fan.debugRangeShowerBot.gameObject };
            block.propertyScripts.Add(editorOnly);
            Slot(block, 1, "Fan colour", ValueType.Value, 0f, 3f, 1f, true);
            Slot(block, 2, "Range", ValueType.Value, 5f, 100f, 5f);
            Slot(block, 4, "Force", ValueType.Value, 0f, 300f, 10f);
            return block;
        }

        public static BlockProperties Slowster(Transform parent)
        {
            BlockProperties block = Block("Slowster", new Vector3(4f, 4f, 4f), parent);
            var slowster = block.gameObject.AddComponent<global::Slowster>();
            slowster.slowsterCross = Add<MeshRenderer>("Cross", block.transform);
            var edit = Edit<BlockEdit_Slowster>(block);
            edit.slowScript = slowster;
            edit.boosterValueNR = 1;
            edit.boosterAccelerationNR = 2;
            edit.NUMBER_AffectZeepkists = 3;
            edit.NUMBER_AffectObjects = 4;
            edit.maxVelocity = 50f;
            edit.acceleration = 30f;
            edit.affectZeepkists = true;
            Slot(block, 1, "Top speed", ValueType.Value, 0f, 300f, 10f);
            Slot(block, 2, "Slowing", ValueType.Value, 0f, 100f, 5f);
            Slot(block, 3, "Slow soapboxes", ValueType.Toggle);
            Slot(block, 4, "Slow objects", ValueType.Toggle);
            return block;
        }

        // The pendulum swings through its cycle from its offset.
        public static BlockProperties Pendulum(Transform parent)
        {
            BlockProperties block = Block("Pendulum", new Vector3(2f, 4f, 2f), parent);
            var edit = Edit<BlockEdit_CycleOffset>(block);
            var swing = Part("Swing", block.transform, Vector3.zero, Vector3.one).AddComponent<OscillateRotation>();
            swing.cycleOffset = edit;
            swing.properties = block;
            swing.minRotation = new Vector3(0f, 0f, -45f);
            swing.maxRotation = new Vector3(0f, 0f, 45f);
            swing.period = 2f;
            Slot(block, 1, "Cycle offset", ValueType.Value, 0f, 1f, 0.1f, true);
            return block;
        }

        static Light Light(BlockProperties block, float height)
        {
            GameObject part = Part("Light", block.transform, new Vector3(0f, height, 0f), Vector3.one);
            part.AddComponent<LampBrightness>();
            return part.AddComponent<Light>();
        }

        // The lamp's light in a colour of 18 hues, its saturation and brightness, with or without its volumetric light.
        public static BlockProperties Lamp(Transform parent)
        {
            BlockProperties block = Block("Lamp", new Vector3(1f, 3f, 1f), parent);
            Light light = Light(block, 3f);
            light.gameObject.AddComponent<HxVolumetricLight>().enabled = false;
            var edit = Edit<BlockEdit_CustomLight>(block);
            edit.brightnessScript = light.GetComponent<LampBrightness>();
            edit.lightLOD = light.gameObject.AddComponent<LightLOD>();
            edit.brightness = 1f;
            Slot(block, 7, "Light colour", ValueType.Value, 0f, 18f, 1f, true);
            Slot(block, 8, "Saturation", ValueType.Value, 0f, 1f, 0.1f);
            Slot(block, 9, "Brightness", ValueType.Value, 0f, 10f, 0.5f);
            Slot(block, 10, "Volumetric", ValueType.Toggle);
            return block;
        }

        public static BlockProperties StreetLamp(Transform parent)
        {
            BlockProperties block = Block("StreetLamp", new Vector3(1f, 4f, 1f), parent);
            var edit = Edit<BlockEdit_LightAlwaysOn>(block);
            edit.brightnessScript = Light(block, 4f).GetComponent<LampBrightness>();
            Slot(block, 1, "Always on", ValueType.Toggle);
            return block;
        }

        // The feather field: its height, and the velocity and damping it pushes with.
        public static BlockProperties FeatherField(Transform parent)
        {
            BlockProperties block = Block("FeatherField", new Vector3(4f, 1f, 4f), parent);
            var feather = block.gameObject.AddComponent<FeatherForcefield>();
            feather.localDirection = Vector3.up;
            feather.block = Part("Field", block.transform, Vector3.zero, Vector3.one).transform;
            var edit = Edit<BlockEdit_FeatherForcefield>(block);
            edit.featherScript = feather;
            edit.height = 10f;
            edit.featherVelocity = 20f;
            edit.featherDamping = 0.5f;
            Slot(block, 2, "Height", ValueType.Value, 1f, 50f, 1f);
            Slot(block, 4, "Velocity", ValueType.Value, 0f, 100f, 5f);
            Slot(block, 5, "Damping", ValueType.Value, 0f, 1f, 0.1f);
            return block;
        }

        // The gift of a type and index, with its box and checkmark, and the editor's marker in the type's material.
        public static BlockProperties Gift(Transform parent)
        {
            BlockProperties block = Block("Gift", new Vector3(1f, 1f, 1f), parent);
            var gift = block.gameObject.AddComponent<CosmeticGiftManager>();
            gift.giftContainer = Part("GiftBox", block.transform, Vector3.zero, Vector3.one);
            gift.checkmarkContainer = Part("Checkmark", block.transform, Vector3.zero, Vector3.one);
            var edit = Edit<BlockEdit_Gifts>(block);
            edit.giftScript = gift;
            edit.editorThing = Part("GiftMarker", block.transform, Vector3.up, Vector3.one).GetComponent<MeshRenderer>();
            edit.editorMaterials = new List<Material>();
            foreach (string type in System.Enum.GetNames(typeof(GiftsManager.GiftType)))
            {
                edit.editorMaterials.Add(Resources.Load<Material>("Blocks/Gift" + type));
            }
            var editorOnly = block.gameObject.AddComponent<BlockEdit_DisableGameObjects>();
            editorOnly.editorObjects = new List<GameObject> { edit.editorThing.gameObject };
            block.propertyScripts.Add(editorOnly);
            Slot(block, 1, "Gift", ValueType.Value, 0f, 5f, 1f, true);
            Slot(block, 2, "Gift type", ValueType.Value, 0f, edit.editorMaterials.Count, 1f, true);
            return block;
        }

        // The sunflower's head turns to the skybox's sun.
        public static BlockProperties Sunflower(Transform parent)
        {
            BlockProperties block = Block("Sunflower", new Vector3(1f, 3f, 1f), parent);
            var edit = Edit<BlockEdit_RotateSunfllower>(block);
            edit.properties = block;
            edit.sunflowerHead = Part("Head", block.transform, new Vector3(0f, 3f, 0f), Vector3.one).transform;
            Slot(block, 0, "Always on", ValueType.Toggle);
            return block;
        }
   
        // The monorail in one of three colours: the editor shows the train of the colour; the trains that run in the
        // game and the rail's marker don't show in it.
        public static BlockProperties Monorail(Transform parent)
        {
            BlockProperties block = Block("Monorail", new Vector3(2f, 2f, 8f), parent);
            var edit = Edit<BlockEdit_DynamicColorSelector>(block);
            edit.editorObjects = new List<GameObject>();
            edit.playerObjects = new List<Rigidbody>();
            foreach (string colour in new[] { "Red", "Blue", "Yellow" })
            {
                edit.editorObjects.Add(Part("Train" + colour, block.transform, Vector3.zero, Vector3.one));
                edit.playerObjects.Add(Part("PlayTrain" + colour, block.transform, Vector3.zero, Vector3.one).AddComponent<Rigidbody>());
            }
            edit.alwaysDisableEditor = new List<GameObject> { Part("RailMarker", block.transform, Vector3.zero, Vector3.one) };
            var gameOnly = block.gameObject.AddComponent<BlockEdit_DisableGameObjects>();
            gameOnly.playerObjects = edit.playerObjects.ConvertAll(train => train.gameObject);
            block.propertyScripts.Add(gameOnly);
            Slot(block, 7, "Train colour", ValueType.Value, 0f, 3f, 1f, true);
            Slot(block, 8, "Speed", ValueType.Value, 0f, 500f, 25f);
            Slot(block, 9, "Wait for start", ValueType.Toggle);
            return block;
        }
    }
}
