// The race's block triggers (scene GameScene) as blocks of the race's block list with blank art, and the soapbox's
// parts that they act on. The booster, the note block (with its trigger), the trasher, the fan (blowing up), the
// slowster, the checkpoint state block and the gift are the editor's, with the same ids and panels, so their values
// come from the level; the others are a trigger box each: the camera changers (first and third person), the wheel
// changers (off and on), the control inverters (steering and braking) and the state changers (normal, offroad, soap,
// paraglider). The gifts' counter signs (one a gift type) stand in the scene, and the pause menu shows the gifts.
// The soapbox gets the first-person camera beside the race camera, its wheels' damage links, models (the soapbox
// model's wheels) and places, the centre of gravity, the anti-roll, the paraglider and the booster pointer with its
// particles.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using static Start.SceneParts;

namespace Start
{
    public static class RaceBlocks
    {
        // The block ids of the level lines' eighth field; the state changers are StateBlock + the state (0 to 3).
        public const int BoosterBlock = 7, NoteBlock = 10, TrasherBlock = 12, FanBlock = 13, SlowsterBlock = 15,
            FirstPersonBlock = 16, ThirdPersonBlock = 17, WheelsOffBlock = 18, WheelsOnBlock = 19, InvertSteeringBlock = 20,
            InvertBrakingBlock = 21, StateBlock = 22;

        public static void Create(BlockList list, PlayerManager player, PauseMenuUI pauseMenu)
        {
            Transform prefabs = list.blocks[0].transform.parent;
            var booster = InRace(BlockEditParts.Booster(prefabs), BoosterBlock, list).GetComponent<global::Booster>();
            booster.maxVelocity = 100f;
            booster.acceleration = 20f;
            BlockProperties noteBlock = InRace(BlockEditParts.NoteBlock(prefabs), NoteBlock, list);
            var note = noteBlock.gameObject.AddComponent<BlockTriggerMusicNote>();
            note.noteBlock = noteBlock.GetComponent<BlockEdit_NoteBlock>();
            note.properties = noteBlock;

            InRace(BlockPanelParts.Trasher(prefabs), TrasherBlock, list);
            InRace(BlockPanelParts.Fan(prefabs), FanBlock, list);
            InRace(BlockPanelParts.Slowster(prefabs), SlowsterBlock, list);
            InRace(BlockEditParts.StateBlock(prefabs), BlockEditParts.StateBlockBlock, list);
            InRace(BlockPanelParts.Gift(prefabs), BlockEditParts.GiftBlock, list);
            Gifts(pauseMenu);

            Block("FirstPerson", FirstPersonBlock, list).gameObject.AddComponent<BlockTriggerSwitchCamera>().whatTo = BlockTriggerSwitchCamera.SwitchCameraTo.First_Person;
            Block("ThirdPerson", ThirdPersonBlock, list).gameObject.AddComponent<BlockTriggerSwitchCamera>().whatTo = BlockTriggerSwitchCamera.SwitchCameraTo.Third_Person;
            Block("WheelsOff", WheelsOffBlock, list).gameObject.AddComponent<BlockTriggerToggleWheels>().MakeDead = true;
            Block("WheelsOn", WheelsOnBlock, list).gameObject.AddComponent<BlockTriggerToggleWheels>().MakeDead = false;
            Block("InvertSteering", InvertSteeringBlock, list).gameObject.AddComponent<BlockTriggerInvertControls>().whatTo = BlockTriggerInvertControls.SwitchControlsTo.InvertSteering;
            Block("InvertBraking", InvertBrakingBlock, list).gameObject.AddComponent<BlockTriggerInvertControls>().whatTo = BlockTriggerInvertControls.SwitchControlsTo.InvertBraking;
            string[] states = { "StateNormal", "StateOffroad", "StateSoap", "StateParaglider" };
            for (int i = 0; i < states.Length; i++)
            {
                Block(states[i], StateBlock + i, list).gameObject.AddComponent<BlockTriggerSetZeepkistState>().stateToSwitchTo = (byte)i;
            }
            Soapbox(player.controlCar);
        }

        // A counter sign of each gift type, and the pause menu's gift display; the unlock manager that describes the
        // gifts stays active beside the pause handler.
        static void Gifts(PauseMenuUI pauseMenu)
        {
            var signs = new GameObject("GiftSigns").transform;
            foreach (GiftsManager.GiftType giftType in System.Enum.GetValues(typeof(GiftsManager.GiftType)))
            {
                var sign = Add<GiftsCounterSign>(giftType + "Sign", signs);
                sign.giftType = giftType;
                sign.theText = UI<TextMeshPro>(giftType + "Gifts", sign.transform);
            }
            var display = Text("Gifts", pauseMenu.transform).gameObject.AddComponent<PauseMenuDisplayGifts>();
            display.theLabel = display.GetComponent<TextMeshProUGUI>();
            pauseMenu.PauseHandler.gameObject.AddComponent<UnlockManager>();
        }

        static BlockProperties Block(string name, int id, BlockList list) =>
            InRace(BlockEditParts.Block(name, new Vector3(4f, 4f, 4f), list.blocks[0].transform.parent), id, list);

        // A block of the race's list, which the level loader clones; the soapbox passes through its box.
        static BlockProperties InRace(BlockProperties block, int id, BlockList list)
        {
            block.blockID = id;
            block.gameObject.AddComponent<Block>().sortOrder = list.blocks.Count;
            block.gameObject.AddComponent<LevelBlock>().introStart = Add<Transform>("IntroStart", block.transform);
            block.GetComponent<BoxCollider>().isTrigger = true;
            list.blocks.Add(block);
            return block;
        }

        static void Soapbox(New_ControlCar cc)
        {
            Transform car = cc.transform;
            var cameras = cc.cameraManager = Add<SoapboxCameraManager>("Cameras", car);
            cameras.cc = cc;
            cameras.cam3 = car.Find("RaceCamera").GetComponent<Camera>();
            cameras.cam1_bonnet = Add<Camera>("BonnetCamera", car);
            cameras.cam1_bonnet.transform.localPosition = new Vector3(0f, 1f, 0.5f);
            cameras.cam1_bonnet.enabled = false;

            cc.setCOG = car.gameObject.AddComponent<SetCenterOfGravity>();
            cc.setCOG.car = car.gameObject;
            cc.setCOG.rb = cc.rb;
            cc.setCOG.chassisCenter = cc.setCOG.chassisCenterStart = Point("ChassisCenter", car, new Vector3(0f, 0.3f, 0f));
            cc.setCOG.offroadCOG = Point("OffroadCOG", car, new Vector3(0f, 0.1f, 0f));
            cc.setCOG.paragliderCOG = Point("ParagliderCOG", car, new Vector3(0f, 1f, 0f));
            cc.antiRoll = cc.damageCarScript.antiRollScript = car.gameObject.AddComponent<AntiRoll>();
            cc.antiRoll.damageCar = cc.damageCarScript;
            cc.antiRoll.antiRollRaycaster = car;
            cc.antiRoll.visualIndicator = Point("CatchIndicator", car, Vector3.zero).gameObject;
            cc.antiRoll.angularVSpeedCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));

            // The wheels, left front, right front, left rear, right rear, with the soapbox model's wheels in each state.
            SetupModelCar model = car.Find("Model").GetComponent<SetupModelCar>();
            MeshRenderer[,] models =
            {
                { model.wheelLF, model.offroadWheelLF, model.wheelLF_soapy }, { model.wheelRF, model.offroadWheelRF, model.wheelRF_soapy },
                { model.wheelLR, model.offroadWheelLR, model.wheelLR_soapy }, { model.wheelRR, model.offroadWheelRR, model.wheelRR_soapy },
            };
            var colliders = new WheelCollider[4];
            for (int i = 0; i < 4; i++)
            {
                New_CustomWheel wheel = cc.wheels[i];
                wheel.wheelRadius_offroad = 0.35f;
                DamageWheel damage = wheel.GetComponent<DamageWheel>();
                damage.carController = cc;
                damage.theActualWheel = wheel;
                damage.sphere = wheel.gameObject.AddComponent<SphereCollider>();
                damage.sphere.radius = wheel.wheelRadius;
                var animate = damage.animateWheel = wheel.gameObject.AddComponent<AnimateWheels>();
                animate.targetSuspension = wheel;
                animate.wheelModel = models[i, 0].transform;
                animate.offroadWheelModel = models[i, 1].transform;
                animate.soapwheelModel = models[i, 2].transform;
                var position = wheel.gameObject.AddComponent<SetWheelPosition>();
                position.wheelCollider = damage.sphere;
                position.offroadLocalPosition = wheel.transform.localPosition + new Vector3(0f, -0.1f, 0f);
                position.offroadWheelColliderRadius = wheel.wheelRadius_offroad;
                cc.damageWheels.Add(damage);
                cc.animateWheels.Add(animate);
                cc.setWheelPositions.Add(position);
                colliders[i] = wheel.gameObject.AddComponent<WheelCollider>();
                cc.groundCheckPoints[i] = wheel.transform;
            }
            cc.LFWheel = colliders[0];
            cc.RFWheel = colliders[1];
            cc.BLWheel = colliders[2];
            cc.BRWheel = colliders[3];
            foreach (New_SteeringModule steering in cc.steeringModules)
            {
                steering.damageWheel = steering.GetComponent<DamageWheel>();
            }

            var glider = cc.paraglider = cc.damageCarScript.paraglider = Add<ParagliderPilot>("Paraglider", car);
            glider.cc = cc;
            glider.gliderMesh = Add<MeshFilter>("Glider", glider.transform);
            glider.gliderRenderer = glider.gliderMesh.gameObject.AddComponent<MeshRenderer>();
            glider.gliderCollider = glider.gliderMesh.gameObject.AddComponent<SphereCollider>();
            glider.wireMesh = Add<MeshFilter>("Wire", glider.transform);
            glider.wireRenderer = glider.wireMesh.gameObject.AddComponent<MeshRenderer>();
            glider.trail1 = Add<TrailRenderer>("Trail1", glider.transform);
            glider.trail2 = Add<TrailRenderer>("Trail2", glider.transform);
            glider.arms1 = Arms("Arms1", glider.transform);
            glider.arms2 = Arms("Arms2", glider.transform);
            glider.tailfin = Add<MeshRenderer>("Tailfin", glider.transform).transform;

            var pointer = cc.boosterPointer = car.gameObject.AddComponent<BoosterFirePointer>();
            pointer.boost = Particles("BoostParticles", car);
            pointer.simpleboost = Particles("SimpleBoostParticles", car);
            pointer.slow = Particles("SlowParticles", car);
            pointer.fly = Particles("FlyParticles", car);
            pointer.fanTrails = new List<TrailRenderer> { Add<TrailRenderer>("FanTrail", car) };
            pointer.boosterFlames = pointer.boost.gameObject;
        }

        static Transform Point(string name, Transform parent, Vector3 position)
        {
            Transform point = Add<Transform>(name, parent);
            point.localPosition = position;
            return point;
        }

        static AnimateArmsLine Arms(string name, Transform parent)
        {
            var arms = Add<AnimateArmsLine>(name, parent);
            arms.line = Add<Transform>("Line", arms.transform);
            arms.lineRenderer = arms.line.gameObject.AddComponent<MeshRenderer>();
            arms.handPos = Point("Hand", arms.transform, Vector3.up);
            return arms;
        }

        static UnityParticlesBridge Particles(string name, Transform parent)
        {
            var particles = Add<UnityParticlesBridge>(name, parent);
            particles.allParticleSystems = new List<ParticleSystem> { particles.gameObject.AddComponent<ParticleSystem>() };
            particles.customEmitters = new List<UnityParticleCustomEmitter>();
            return particles;
        }
    }
}
