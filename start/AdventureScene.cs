// The host's part for the adventure map scene (Adventure): the map (AvonturenKaartScript) with its camera, canvas,
// start tip and spawn; the walking figure (AvonturenPoppetjeController with its ball, body and soapbox model); a
// marker for each adventure level (AvonturenDing with its card, an AvonturenDingCanvas, and the level's
// AvonturenLevelPrefab); the map's garage (AvonturenGarage) and its building (v16_AdventureBuilding with the building
// prefab); the medal sign, the found-footage statue, the unlock panel (AvonturenUnlockPrefab); and the pause
// (PauseHandler with AdventurePauseUI and its reset screen, ResetAllProgress). The adventure's levels are assets
// (AdventureLevelScriptableObjects in a LevelCollectionScriptableObject) that the progression holds.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZeepkistNetworking;
using static Start.SceneParts;

namespace Start
{
    /// <summary>
    /// Builds the adventure map in code: Boot wires the PlayerManager, Levels makes the level
    /// assets, and Create reads the levels from the wardrobe's ProgressionManager, so they must be
    /// set there before Create runs.
    /// </summary>
    public static class AdventureScene
    {
        /// <summary>
        /// Boot hands this scene name to the PlayerManager as its adventure scene.
        /// </summary>
        public const string Name = "Adventure";

        // The boot scene's part: the PlayerManager knows the map's scene, the unlock data it makes after a run, and
        // the medal that opens new levels.
        public static void Boot(PlayerManager playerManager)
        {
            playerManager.adventureScene = Name;
            // Bronze is the largest of each level's four times (12 s for Meadow, 14 s for Quarry).
            playerManager.medalThatUnlocksNewLevels = LevelModeBase.MedalType.Bronze;
            // The unlock data lives under the manager's transform, so it goes with the manager
            // wherever the manager's object goes.
            var unlockData = Add<AvonturenUnlockData>("UnlockData", playerManager.transform);
            // It is kept inactive, so none of its components run; the manager only holds it as the
            // unlock data prefab.
            unlockData.gameObject.SetActive(false);
            playerManager.avonturenUnlockDataPrefab = unlockData;
        }

        // The adventure's two levels, made with the wardrobe whose items they unlock: the first (id 1) opens the
        // second. Medal times in seconds. The map holds a place for each level, with that level's page id.
        public static LevelCollectionScriptableObject Levels(CosmeticWardrobe wardrobe) =>
            Assets.Asset<LevelCollectionScriptableObject>("AdventureLevels", levels =>
            {
                // Level takes author, gold, silver, then bronze, so Meadow gets author 3 s, gold 5
                // s, silver 8 s and bronze 12 s, plus three block lines for start, checkpoint and
                // finish.
                AdventureLevelScriptableObject first = Level("Meadow", "ADV-MEADOW", 1, 3f, 5f, 8f, 12f,
                    RaceScene.StartBlock, RaceScene.CheckpointBlock, RaceScene.FinishBlock);
                // Each unlock list indexes a wardrobe collection, so the wardrobe must hold at
                // least four colors and hats and three glasses, wheels and paragliders, or the
                // index throws.
                first.UnlockListFinished.Add(wardrobe.everyColor[3]);
                first.UnlockListBronze.Add(wardrobe.everyGlasses[2]);
                first.UnlockListGold.Add(wardrobe.everyHat[3]);
                first.UnlockListAuthor.Add(wardrobe.everyWheel[2]);
                // Quarry has no checkpoint, so its level data gets only two block lines.
                AdventureLevelScriptableObject second = Level("Quarry", "ADV-QUARRY", 2, 4f, 6f, 9f, 14f,
                    RaceScene.StartBlock, RaceScene.FinishBlock);
                // The loop below reads UnlockListAuthor[0] for every level, so each level needs at
                // least one author unlock before it gets there.
                second.UnlockListAuthor.Add(wardrobe.everyParaglider[2]);
                // The link is set both ways: the second lists the first as previous, and the first
                // lists the second as the level it unlocks.
                second.PreviousLevels.Add(first);
                first.UnlockLevels.Add(second);
                foreach (AdventureLevelScriptableObject level in new[] { first, second })
                {
                    CosmeticItemBase author = level.UnlockListAuthor[0];
                    // The trophy pairs the first author unlock with the author time, for Meadow
                    // that is (everyWheel[2], 3 s).
                    level.trophy = (author, level.TimeAuthor);
                    // Each level has one prize tier, the same pair as its trophy.
                    level.unlockTierPrizes = new List<(CosmeticItemBase prize, float time)> { (author, level.TimeAuthor) };
                    levels.Levels.Add(level);
                    // Each level gets one map entry carrying its id, added in the same order as
                    // Levels.
                    levels.mapCollection.Add(new LevelCollectionScriptableObject.MapEntry { id_LevelBelonging = level.id });
                }
            });

        // An adventure level asset holding its level lines: a header, an empty line, then a block a line.
        static AdventureLevelScriptableObject Level(string name, string uid, int id, float author, float gold, float silver, float bronze, params int[] blocks)
        {
            return Assets.Asset<AdventureLevelScriptableObject>(name, level =>
            {
                level.Name = name;
                level.UID = uid;
                level.id = id;
                // The garage number copies the id, so Meadow shows as 1 and Quarry as 2.
                level.garageNumber = id;
                level.IsAdventureLevel = true;
                level.TimeAuthor = author;
                level.TimeGold = gold;
                level.TimeSilver = silver;
                level.TimeBronze = bronze;
                // The header joins the name and "Adventure" with a comma, for example
                // "Meadow,Adventure", followed by an empty line.
                var lines = new List<string> { name + ",Adventure", "" };
                foreach (int block in blocks)
                {
                    // Each block line has 49 comma-separated fields, all "0" except the eighth
                    // (index 7), which holds the block id.
                    string[] fields = new string[49];
                    for (int i = 0; i < fields.Length; i++) fields[i] = "0";
                    fields[7] = block.ToString();
                    lines.Add(string.Join(",", fields));
                }
                // Meadow ends with five lines: the header, the empty line and three block lines.
                level.LevelData = lines.ToArray();
            });
        }

        public static void Create()
        {
            // Create takes the PlayerManager instance and the garage wardrobe as they stand when
            // it is called.
            PlayerManager playerManager = PlayerManager.Instance;
            CosmeticWardrobe wardrobe = GarageParts.Wardrobe;
            // GetComponent returns null when the wardrobe has no ProgressionManager, and the level
            // loop further down then fails on levels.Levels.
            LevelCollectionScriptableObject levels = wardrobe.GetComponent<ProgressionManager>().AllAdventureLevels;
            var root = new GameObject("AdventureMap");
            // The root stays inactive until the end of Create, so Unity runs no Awake or OnEnable
            // on the new components until every field below is set.
            root.SetActive(false);
            Add<EventSystem>("EventSystem", root.transform);
            Add<CameraPostProcEffectsAdventure>("PostProcEffects", Add<Transform>("PostProcessing", root.transform));

            // The camera, spawn and level list are set on koning first, because Figure, Marker and
            // Pause all read koning.
            var koning = Add<AvonturenKaartScript>("Koning", root.transform);
            koning.main_camera = Add<Camera>("MainCamera", koning.transform);
            // The MainCamera tag lets Camera.main find this camera.
            koning.main_camera.tag = "MainCamera";
            koning.adventureSpawnLocation = Add<Transform>("SpawnLocation", root.transform);
            koning.wardrobe = wardrobe;
            koning.allAdventureLevelsSO = levels;
            koning.MoveHorizontal = Assets.Action("AdventureHorizontal", RewiredConsts.Action.Adventure_AdventureHorizontal, RewiredConsts.Category.Adventure, true);
            koning.MoveVertical = Assets.Action("AdventureVertical", RewiredConsts.Action.Adventure_AdventureVertical, RewiredConsts.Category.Adventure, true);
            koning.MenuAccept = Assets.MenuAccept;
            koning.MenuUp = Assets.MenuUp;
            koning.MenuDown = Assets.MenuVertical;
            koning.MenuLeft = Assets.MenuHorizontal;
            koning.MenuRight = Assets.MenuRight;
            // The curve starts at 1, dips to 0.2 halfway, and returns to 1 at the end.
            koning.curve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(0.5f, 0.2f), new Keyframe(1f, 1f));
            Transform canvas = Add<Canvas>("Canvas", root.transform).transform;
            koning.canvas = Panel("MapHud", canvas).gameObject;
            // The start tip sits inside the map HUD panel, so it shows and hides with
            // koning.canvas.
            koning.startTip = (TextMeshProUGUI)Text("StartTip", koning.canvas.transform, "Walk to a level");
            // Figure reparents koning under the ball, and the main camera is a child of koning, so
            // from here on the camera moves with the ball.
            koning.poppetje = Figure(koning, playerManager);
            koning.poppetjeTarget = koning.poppetje.gameObject;

            // The cards stand 15 m apart ahead of the spawn, the first 2 m ahead: more than the reach in which a card
            // shows (5 m) and the one past which it hides (8 m) together, so that one card at a time is in reach.
            Transform cards = Panel("LevelCards", canvas);
            // Marker i stands at z = 2 + 15i, so Meadow sits at z = 2 and Quarry at z = 17. The
            // cast requires each entry in Levels to be an AdventureLevelScriptableObject.
            for (int i = 0; i < levels.Levels.Count; i++)
            {
                Marker((AdventureLevelScriptableObject)levels.Levels[i], new Vector3(0f, 0f, 2f + 15f * i), root.transform, koning, cards);
            }
            // The garage building is placed at x = 12, to the side of the line of markers at x =
            // 0.
            Garage(root.transform, koning);

            var sign = Add<MedalCounterSign>("MedalSign", root.transform);
            sign.allAdventureLevelsSO = levels;
            Transform board = Panel("MedalBoard", canvas);
            // The four medal time texts are TextMeshPro components placed under the UI board
            // panel.
            sign.authorText = UI<TextMeshPro>("AuthorTime", board);
            sign.goldText = UI<TextMeshPro>("GoldTime", board);
            sign.silverText = UI<TextMeshPro>("SilverTime", board);
            sign.bronzeText = UI<TextMeshPro>("BronzeTime", board);
            var statue = Add<FoundFootageStatue>("FoundFootageStatue", root.transform);
            statue.globe = Add<MeshRenderer>("Globe", statue.transform);
            // Resources.Load returns null when no material exists at that name.
            statue.secretInactiveMaterial = Resources.Load<Material>("GlobeInactive");
            statue.secretActivatedMaterialGood = Resources.Load<Material>("GlobeGood");
            statue.secretActivatedMaterialBad = Resources.Load<Material>("GlobeBad");

            Unlocks(canvas);
            // The pause is built last, after the unlock panel, because it needs koning fully set
            // up.
            koning.pauseHandler = Pause(root.transform, canvas, koning, playerManager);
            // Activating the root wakes every component built above at once.
            root.SetActive(true);
        }

        // The figure: the ball that rolls, the body that follows it, and the soapbox with its driver.
        static AvonturenPoppetjeController Figure(AvonturenKaartScript koning, PlayerManager playerManager)
        {
            // koning.transform.parent is still the root at this point, because the reparenting to
            // the ball happens a few lines later.
            var figure = Add<AvonturenPoppetjeController>("Poppetje", koning.transform.parent);
            figure.koning = koning;
            figure.sphereRb = Add<Rigidbody>("Ball", figure.transform);
            figure.sphereRb.gameObject.AddComponent<SphereCollider>();
            // The map's king rides the ball: the level cards measure their reach from it.
            koning.transform.SetParent(figure.sphereRb.transform, false);
            figure.rbThatFollowsSphere = Add<Rigidbody>("Body", figure.transform);
            // Being kinematic, the body is moved only by script, never by physics, while the ball
            // under it rolls freely.
            figure.rbThatFollowsSphere.isKinematic = true;
            figure.poppetjeRagdoll = Add<Transform>("PoppetjeRagdoll", figure.rbThatFollowsSphere.transform);
            figure.zeepkistRagdoll = Add<Transform>("ZeepkistRagdoll", figure.rbThatFollowsSphere.transform);
            // The soapbox sits under the soapbox ragdoll and the driver under the driver ragdoll,
            // both children of the body.
            figure.zeepkistPoppetjeModel = GarageParts.SoapboxModel("Soapbox", figure.zeepkistRagdoll, playerManager);
            figure.poppetjeModel2 = Add<SetupModelCharacterv16>("Driver", figure.poppetjeRagdoll);
            figure.poppetjeModel2.hatModel = Add<SetupModelHat>("Hat", figure.poppetjeModel2.transform);
            // The hat's parent transform is the hat object itself.
            figure.poppetjeModel2.hatModel.hatParent = figure.poppetjeModel2.hatModel.transform;
            figure.upOffset = 0.5f;
            figure.maxSpeed = 8f;
            figure.motionSpeed = 20f;
            figure.moveDrag = 1f;
            figure.stopDrag = 5f;
            return figure;
        }

        // A level's marker with its button and light, star and checkmark, and its card among the level cards.
        static void Marker(AdventureLevelScriptableObject level, Vector3 position, Transform root, AvonturenKaartScript koning, Transform cards)
        {
            var marker = new GameObject(level.Name);
            // The marker stays inactive until its components and card are wired; the inactive root
            // still holds it back until Create finishes.
            marker.SetActive(false);
            marker.transform.SetParent(root, false);
            // The root sits at the origin, so this world position is also the marker's local
            // position.
            marker.transform.position = position;
            var ding = marker.AddComponent<AvonturenDing>();
            ding.koning = koning;
            ding.GlobalLevel = RaceScene.GlobalLevel;
            ding.theLevel = level;
            ding.buttonTransform = marker.transform;
            ding.buttonLight = Add<MeshRenderer>("ButtonLight", marker.transform);
            ding.buttonLight.sharedMaterial = Resources.Load<Material>("ButtonLight");
            ding.starRenderer = Add<MeshRenderer>("Star", Add<Animator>("StarHolder", marker.transform).transform);
            ding.checkmarkRenderer = Add<MeshRenderer>("Checkmark", Add<Transform>("CheckmarkHolder", marker.transform));
            // The checkmark's holder starts hidden, while the star is left shown.
            ding.checkmarkRenderer.transform.parent.gameObject.SetActive(false);
            ding.lockedMaterial = Resources.Load<Material>("Locked");
            ding.unlockedMaterial = Resources.Load<Material>("Unlocked");
            ding.completedMaterial = Resources.Load<Material>("Completed");
            // A card shows within 5 m and hides past 8 m; the 3 m gap keeps it from flickering
            // near one distance.
            ding.dist_visible = 5f;
            ding.dist_invisible = 8f;
            ding.canvasScript = UI<AvonturenDingCanvas>(level.Name + "Card", cards);
            ding.canvas = (RectTransform)ding.canvasScript.transform;
            ding.panel_main = Panel("Main", ding.canvas).gameObject;
            // The name, time, personal best and level number texts all sit in the main panel, so
            // they show and hide with it.
            ding.label_name = (TextMeshProUGUI)Text("LevelName", ding.panel_main.transform);
            ding.label_time = (TextMeshProUGUI)Text("BestAndMedal", ding.panel_main.transform);
            ding.label_personalBest = (TextMeshProUGUI)Text("PersonalBest", ding.panel_main.transform);
            ding.garageText = (TextMeshProUGUI)Text("LevelNumber", ding.panel_main.transform);
            ding.thumbnail = UI<Image>("Thumbnail", ding.panel_main.transform);
            ding.panel_levelNotUnlocked = Panel("NotUnlocked", ding.canvas, false).gameObject;
            // The locked panel carries only a fixed "Locked" text.
            Text("Locked", ding.panel_levelNotUnlocked.transform, "Locked");

            // The level prefab copies the asset's name, UID and times; level_non_zero_index gets
            // the id, which starts at 1.
            var prefab = marker.AddComponent<AvonturenLevelPrefab>();
            prefab.level_name = level.Name;
            prefab.UID = level.UID;
            prefab.level_non_zero_index = level.id;
            prefab.authorTime = level.TimeAuthor;
            prefab.goldTime = level.TimeGold;
            prefab.silverTime = level.TimeSilver;
            prefab.bronzeTime = level.TimeBronze;
            marker.SetActive(true);
        }

        // The map's garage with its texts, and the building that opens it, with the building's prefab object.
        static void Garage(Transform root, AvonturenKaartScript koning)
        {
            var garage = Add<AvonturenGarage>("AvonturenGarage", root);
            garage.koning = koning;
            garage.colorText = Add<TextMeshPro>("ColorText", garage.transform);
            garage.soapboxPageText = Add<TextMeshPro>("SoapboxPage", garage.transform);
            garage.hatPageText = Add<TextMeshPro>("HatPage", garage.transform);
            garage.highLighted = Resources.Load<Material>("Highlighted");
            garage.notHighLighted = Resources.Load<Material>("NotHighlighted");

            var building = Add<v16_AdventureBuilding>("GarageBuilding", root);
            // The building's 3 m and 5 m reach is shorter than a card's, so only a close approach
            // opens it.
            building.transform.position = new Vector3(12f, 0f, 0f);
            building.koning = koning;
            building.buttonTransform = building.transform;
            building.buildingBehavior = v16_AdventureBuilding.BuildingBehaviorEnum.Garage;
            building.buildingLocation = Add<Transform>("BuildingLocation", building.transform);
            building.dist_visible = 3f;
            building.dist_invisible = 5f;
            building.canvas = Panel("GarageSign", root, false);
            building.buildingText = (TextMeshProUGUI)Text("BuildingText", building.canvas, "Garage");
            var prefabs = Add<Transform>("Prefabs", root);
            // The prefabs holder is inactive, so the building prefab under it never runs in place.
            prefabs.gameObject.SetActive(false);
            building.inWorld_buildingPrefab = Add<v16_BuildingBase>("Building", prefabs);
            building.inWorld_buildingPrefab.anim = building.inWorld_buildingPrefab.gameObject.AddComponent<Animator>();
            // The prefab's entrance points back to the building that owns it.
            building.inWorld_buildingPrefab.entrance = building;
        }

        // The panel that shows what the last run unlocked.
        static void Unlocks(Transform canvas)
        {
            var unlocks = UI<AvonturenUnlockPrefab>("Unlocks", canvas);
            // thisRect and theCompletePanel are the same RectTransform, the panel itself.
            unlocks.thisRect = unlocks.theCompletePanel = (RectTransform)unlocks.transform;
            var renderer = Add<ShowoffObjectHolderHelper>("UnlockModel", unlocks.transform);
            // The unlock model holder starts hidden.
            renderer.gameObject.SetActive(false);
            renderer.objectsActually = renderer.transform;
            unlocks.objectRenderer = renderer;
            unlocks.titleText = (TextMeshProUGUI)Text("Title", unlocks.transform);
            unlocks.level_label = (TextMeshProUGUI)Text("UnlockNames", unlocks.transform);
            unlocks.amountOfCosmeticsCount = (TextMeshProUGUI)Text("Count", unlocks.transform);
            unlocks.level_thumbnail = UI<Image>("Thumbnail", unlocks.transform);
            unlocks.timer = UI<Image>("Timer", unlocks.transform);
        }

        // The map's pause: Escape opens the adventure's pause menu (continue, main menu, reset the progress).
        static PauseHandler Pause(Transform root, Transform canvas, AvonturenKaartScript koning, PlayerManager playerManager)
        {
            var pauseHandler = Add<PauseHandler>("PauseHandler", root);
            pauseHandler.PlayerManager = playerManager;
            // Only the Assets.Player input feeds the pause handler.
            pauseHandler.PlayerInputs = new List<InputPlayerScriptableObject> { Assets.Player };
            // The pause action is a group holding Escape, and Escape is also set as the escape
            // action.
            pauseHandler.PauseAction = Assets.Group("Pause", Assets.Escape);
            pauseHandler.EscapeAction = Assets.Escape;
            var menu = Panel("AdventurePause", canvas, false).gameObject.AddComponent<AdventurePauseUI>();
            menu.PauseHandler = pauseHandler;
            menu.Adventure = koning;
            pauseHandler.PauseMenuUI = menu;
            // Continue and Main Menu call straight into the pause UI's own handlers.
            Button("Continue", menu.transform, "CONTINUE", menu.OnContinue);
            Button("MainMenu", menu.transform, "MAIN MENU", menu.OnQuit);
            var reset = Panel("ResetScreen", menu.transform, false).gameObject.AddComponent<ResetAllProgress>();
            reset.manager = playerManager;
            // amountMoreTimes is 1, and the reset screen's xMoreTimes text shows that count.
            reset.amountMoreTimes = 1;
            reset.xMoreTimes = (TextMeshProUGUI)Text("MoreTimes", reset.transform);
            Text("Done", reset.transform, "Progress reset");
            // This button only shows the reset screen, and the lambda keeps the reset component
            // created just above.
            Button("ResetProgress", menu.transform, "RESET PROGRESS", () => reset.gameObject.SetActive(true));
            // The handler is returned so Create can set it as koning's pause handler.
            return pauseHandler;
        }
    }
}
