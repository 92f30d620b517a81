// The host's part for the garage and the cosmetics. The wardrobe is made once and kept through the scenes, as the
// shared assets are (Frames.Reset destroys it and the next use makes it again): the CosmeticWardrobe with its shelves
// of items, the ProgressionManager that keeps what is unlocked and worn, with its initial unlocks, and the
// GiftsManager with its gifts. The main menu scene holds what StartGameUI.OpenGarage reads: the world
// (WorldRevamper, the garage's place, the spawn hallway), the car colour menu, and the prefab objects of the garage
// building (v16_Garage with its folders, display soapbox and character, the camera effects that buildings hide,
// canvas and eight menu items) and of the showoff soapbox. SoapboxModel builds a soapbox model as the prefabs hold it.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ZeepkistNetworking;
using static Start.SceneParts;

namespace Start
{
    /// <summary>
    /// Holds no state apart from the cached wardrobe below, so each Create call builds a fresh set
    /// of scene objects while reusing the one wardrobe.
    /// </summary>
    public static class GarageParts
    {
        /// <summary>
        /// Null until Wardrobe is first read; read and written only through that property.
        /// </summary>
        static CosmeticWardrobe made;

        /// <summary>
        /// Uses ?: with != rather than ??, because ?? skips Unity's overloaded null check. A
        /// destroyed wardrobe then reads as null here, so the next read builds a new one instead of
        /// returning the dead object.
        /// </summary>
        public static CosmeticWardrobe Wardrobe => made != null ? made : (made = MakeWardrobe());

        // Called by the main menu scene with its start menu (StartGameUI) and canvas.
        public static void Create(StartGameUI ui, Transform canvas, PlayerManager playerManager)
        {
            // Builds the wardrobe, if it doesn't exist yet, before any scene object is added. Its
            // components are then already active when the garage and the showoff soapbox below are
            // wired to it.
            _ = Wardrobe;
            // The world, menus and prefab holder are made siblings of the canvas, under the
            // canvas's parent.
            Transform root = canvas.parent;
            var world = Add<WorldRevamper>("World", root);
            world.env.pauseMenuGarageLocation = Add<Transform>("GarageLocation", world.transform);
            world.spawnHallway = Add<Transform>("SpawnHallway", world.transform).gameObject;
            Add<CarColorMenu>("CarColorMenu", root);

            var prefabs = Add<Transform>("Prefabs", root);
            // Deactivated before any child is added. The garage and the showoff soapbox created
            // under it are therefore inactive in the hierarchy, and Unity runs none of their Awake
            // or OnEnable while they stay there.
            prefabs.gameObject.SetActive(false);
            ui.mainMenuCanvas = canvas.gameObject;
            // Made under root rather than under the inactive prefab holder, so this location stays
            // active.
            ui.garageLocation = Add<Transform>("ShowoffLocation", root);
            ui.inWorld_buildingPrefab = Garage(prefabs, playerManager);
            ui.mainMenuCar = Add<SoapboxShowoffSetup>("ShowoffSoapbox", prefabs);
            ui.mainMenuCar.manager = playerManager;
            ui.mainMenuCar.wardrobe = Wardrobe;
            // The showoff soapbox gets its model as a child, so the model is inactive along with
            // it.
            ui.mainMenuCar.setupScript = SoapboxModel("Model", ui.mainMenuCar.transform, playerManager);
            ui.modifyMenuScript = Add<GarageModifyMenuScript>("GarageModifyMenu", root);
        }

        // The garage building: the overview holds the folders that are no other folder's subfolder.
        static v16_Garage Garage(Transform prefabs, PlayerManager playerManager)
        {
            var garage = Add<v16_Garage>("Garage", prefabs);
            garage.useInMainMenu = true;
            // The garage object carries a StartGameUI of its own, separate from the ui passed to
            // Create, and it is given the same player manager.
            garage.gameObject.AddComponent<StartGameUI>().PlayerManager = playerManager;
            garage.hornAction = Assets.Horn;
            garage.garageCamera = Add<Camera>("GarageCamera", garage.transform);
            // Added under a PostProcessing node and stored in no field. Only the object structure
            // is built here.
            Add<CameraPostProcEffectsAdventure>("PostProcEffects", Add<Transform>("PostProcessing", garage.transform));
            garage.mainDisplayZeepkist = SoapboxModel("DisplaySoapbox", garage.transform, playerManager);
            garage.mainDisplayCharacter = Character(garage.transform);
            // The pop-in control sits on the garage camera's object and points at the display
            // character's GameObject, not at its setup component.
            garage.garageCamera.gameObject.AddComponent<CharacterPopInControl>().character = garage.mainDisplayCharacter.gameObject;

            // Children of Folders, in creation order: Soapboxes, Skin colours, Driver, Hats,
            // Glasses, Wheel models, Wheels, Horns, Paragliders. C# evaluates the inner Folder
            // argument before Parts runs, so each cosmetic folder comes just before its parts
            // folder. Skin colours and Wheel models are thus both direct children here and
            // subfolders of Driver and Wheels.
            Transform folders = Add<Transform>("Folders", garage.transform);
            Folder("Soapboxes", folders, CosmeticItemType.Zeepkist, ApplyCosmeticToEnum.Zeepkist);
            // The skin colour folder's own slot, ColorBody, is also the first of the five parts
            // that Driver lists.
            Parts("Driver", folders, Folder("Skin colours", folders, CosmeticItemType.BodyPaint, ApplyCosmeticToEnum.ColorBody),
                ApplyCosmeticToEnum.ColorBody, ApplyCosmeticToEnum.ColorLeftArm, ApplyCosmeticToEnum.ColorRightArm,
                ApplyCosmeticToEnum.ColorLeftLeg, ApplyCosmeticToEnum.ColorRightLeg);
            // Only the Hats and Glasses folders set includeRemoveCosmeticsButton in this method.
            Folder("Hats", folders, CosmeticItemType.Hat, ApplyCosmeticToEnum.Hat).includeRemoveCosmeticsButton = true;
            Folder("Glasses", folders, CosmeticItemType.Glasses, ApplyCosmeticToEnum.Glasses).includeRemoveCosmeticsButton = true;
            // The wheel folder's slot is FrontWheels, which is also the first of the two parts
            // Wheels lists.
            Parts("Wheels", folders, Folder("Wheel models", folders, CosmeticItemType.Wheel, ApplyCosmeticToEnum.FrontWheels),
                ApplyCosmeticToEnum.FrontWheels, ApplyCosmeticToEnum.RearWheels);
            Folder("Horns", folders, CosmeticItemType.Horn, ApplyCosmeticToEnum.Horn);
            Folder("Paragliders", folders, CosmeticItemType.Paraglider, ApplyCosmeticToEnum.Paraglider);

            Transform canvas = Add<Canvas>("GarageCanvas", garage.transform).transform;
            // A direct cast: if Text returns a component that isn't a TextMeshProUGUI, this throws
            // InvalidCastException.
            garage.title = (TextMeshProUGUI)Text("Title", canvas);
            garage.pagenum = (TextMeshProUGUI)Text("Page", canvas);
            // The Up button gets an empty label; the other three buttons are labelled with their
            // names.
            garage.folderUpButton = Button("Up", canvas, "", garage.GoUp);
            garage.removeCosmeticButton = Button("Remove", canvas, "Remove", garage.RemoveCosmetic);
            garage.hornButton = Button("Horn", canvas, "Horn", garage.BeepCurrentHorn);
            garage.quitButton = Button("Back", canvas, "Back", garage.CloseGarage);
            Transform items = Panel("Items", canvas);
            // The order matters: entry i becomes the press handler of menu item i + 1.
            UnityAction[] presses =
            {
                garage.PressButton1, garage.PressButton2, garage.PressButton3, garage.PressButton4,
                garage.PressButton5, garage.PressButton6, garage.PressButton7, garage.PressButton8,
            };
            garage.menuButtons = new List<v16_3DMenuItem>();
            for (int i = 0; i < presses.Length; i++)
            {
                // Names run from Item1 to Item8. For i = 0 the name is "Item1" and the handler is
                // PressButton1, so menuButtons[i] is always paired with PressButton(i + 1).
                garage.menuButtons.Add(MenuItem("Item" + (i + 1), items, presses[i], playerManager));
            }
            // Takes the button of menuButtons[0], which exists because the loop above always adds
            // eight items.
            garage.cosmeticButton1 = garage.menuButtons[0].button;
            return garage;
        }

        // A folder listing the wardrobe's stock and add-on shelves of a family, worn in a slot.
        static GarageFolderStructure Folder(string name, Transform parent, CosmeticItemType family, ApplyCosmeticToEnum slot)
        {
            var folder = Add<GarageFolderStructure>(name, parent);
            // Returns the folder so that callers can set more fields on it or nest it under a
            // parts folder.
            folder.type = GarageFolderStructureType.cosmeticSelection;
            folder.cosmeticsToDisplay = family;
            folder.whereToApplyCosmetics = slot;
            folder.populateWithCosmeticShelfs = true;
            folder.populateWithDLCShelfs = true;
            return folder;
        }

        // A folder of the parts a cosmetic folder's items may be worn on.
        static void Parts(string name, Transform parent, GarageFolderStructure cosmetics, params ApplyCosmeticToEnum[] parts)
        {
            var folder = Add<GarageFolderStructure>(name, parent);
            // Lists character parts rather than cosmetics. The cosmetic folder passed in becomes
            // its one subfolder.
            folder.type = GarageFolderStructureType.characterPartSelection;
            // Copies the params array into a new list; with no parts given, the list is empty.
            folder.partsToShow = new List<ApplyCosmeticToEnum>(parts);
            folder.subfolders = new List<GarageFolderStructure> { cosmetics };
        }

        // A menu item: its button and label, the current and folder marks, and a model of each kind to show an item (hidden
        // until an item of its kind is shown).
        static v16_3DMenuItem MenuItem(string name, Transform parent, UnityAction press, PlayerManager playerManager)
        {
            GenericButton button = Button(name, parent, "", press);
            var item = button.gameObject.AddComponent<v16_3DMenuItem>();
            item.button = button;
            // Both casts throw InvalidCastException if the label isn't a TextMeshProUGUI or the
            // button's transform isn't a RectTransform.
            item.debugText = (TextMeshProUGUI)button.buttonText;
            item.uiItem = (RectTransform)button.transform;
            // Each item asks its layout for a height of 100.
            button.gameObject.AddComponent<LayoutElement>().preferredHeight = 100f;
            item.currentCosmeticIsCurrent = UI<Image>("Current", button.transform);
            // The current-item mark starts hidden.
            item.currentCosmeticIsCurrent.gameObject.SetActive(false);
            item.folderIcon = UI<Image>("Folder", button.transform).gameObject;
            item.scaleToHeigthRatio = 1f;
            item.objectScaleMultiplier = 1f;
            // One Models transform fills both fields, so objectsActually and threeDtransform
            // always name the same object.
            item.objectsActually = item.threeDtransform = Add<Transform>("Models", button.transform);
            item.setupCarScript = SoapboxModel("Soapbox", item.objectsActually, playerManager);
            item.setupHatScript = Add<SetupModelHat>("Hat", item.objectsActually);
            item.setupHatScript.hatParent = Add<Transform>("HatParent", item.setupHatScript.transform);
            item.setupWheelScript = Add<SetupWheel>("Wheel", item.objectsActually);
            item.setupWheelScript.wheelRenderer = Model("WheelModel", item.setupWheelScript.transform);
            item.colorBall = Model("ColorBall", item.objectsActually);
            item.gliderScript = Add<SetupParaglider>("Glider", item.objectsActually);
            item.gliderScript.gliderRenderer = Model("Canopy", item.gliderScript.transform);
            // Model always adds a MeshFilter to the object it creates, so this GetComponent finds
            // one. The same holds for every mesh lookup that follows a Model call.
            item.gliderScript.gliderMesh = item.gliderScript.gliderRenderer.GetComponent<MeshFilter>();
            item.gliderScript.wireRenderer = Model("Wires", item.gliderScript.transform);
            item.gliderScript.wireMesh = item.gliderScript.wireRenderer.GetComponent<MeshFilter>();
            item.hornThing = Add<SetupHorn>("HornModel", item.objectsActually);
            item.hornThing.hornMesh = Model("HornMesh", item.hornThing.transform);
            item.hornThing.hornText = Add<TextMeshPro>("HornText", item.hornThing.transform);
            // Enumerating a Transform visits only its direct children: Soapbox, Hat, Wheel,
            // ColorBall, Glider and HornModel. Those six are deactivated, while their own children
            // keep their active flags.
            foreach (Transform model in item.objectsActually)
            {
                model.gameObject.SetActive(false);
            }
            return item;
        }

        // A soapbox model with its driver, as the garage, the menus and the race's soapbox hold it.
        public static SetupModelCar SoapboxModel(string name, Transform parent, PlayerManager playerManager)
        {
            // Called three times per Create (showoff, display and each menu item), so one garage
            // build makes 1 + 1 + 8 = 10 soapbox models.
            var car = Add<SetupModelCar>(name, parent);
            Transform t = car.transform;
            car.manager = playerManager;
            car.character = Add<SkinnedMeshRenderer>("Character", t);
            car.leftArm = Model("LeftArm", t);
            car.rightArm = Model("RightArm", t);
            car.leftLeg = Model("LeftLeg", t);
            car.rightLeg = Model("RightLeg", t);
            car.soapbox = Model("Soapbox", t);
            // Twelve wheel renderers in three sets of four (plain, soapy, offroad), each named
            // with its side and end.
            car.wheelRF = Model("WheelRF", t);
            car.wheelRR = Model("WheelRR", t);
            car.wheelLF = Model("WheelLF", t);
            car.wheelLR = Model("WheelLR", t);
            car.wheelRF_soapy = Model("WheelRF_Soapy", t);
            car.wheelRR_soapy = Model("WheelRR_Soapy", t);
            car.wheelLF_soapy = Model("WheelLF_Soapy", t);
            car.wheelLR_soapy = Model("WheelLR_Soapy", t);
            car.offroadWheelRF = Model("OffroadWheelRF", t);
            car.offroadWheelRR = Model("OffroadWheelRR", t);
            car.offroadWheelLF = Model("OffroadWheelLF", t);
            car.offroadWheelLR = Model("OffroadWheelLR", t);
            car.gliderA_rend = Model("GliderA", t);
            car.gliderA_mesh = car.gliderA_rend.GetComponent<MeshFilter>();
            car.gliderB_rend = Model("GliderB", t);
            car.gliderB_mesh = car.gliderB_rend.GetComponent<MeshFilter>();
            car.suspension = new List<MeshRenderer>();
            // Six suspension renderers, named Suspension0 to Suspension5.
            for (int i = 0; i < 6; i++)
            {
                car.suspension.Add(Model("Suspension" + i, t));
            }
            // HatParent and AuxObjects are bare transforms that other code parents objects to.
            car.hatParent = Add<Transform>("HatParent", t);
            car.auxObjects = Add<Transform>("AuxObjects", t);
            return car;
        }

        /// <summary>
        /// Builds the same driver parts as SoapboxModel (body mesh, four limbs, hat parent), with
        /// no soapbox, wheels or player manager.
        /// </summary>
        static SetupModelCharacterv16 Character(Transform parent)
        {
            var character = Add<SetupModelCharacterv16>("DisplayCharacter", parent);
            Transform t = character.transform;
            character.character = Add<SkinnedMeshRenderer>("Character", t);
            character.leftArm = Model("LeftArm", t);
            character.rightArm = Model("RightArm", t);
            character.leftLeg = Model("LeftLeg", t);
            character.rightLeg = Model("RightLeg", t);
            character.hatParent = Add<Transform>("HatParent", t);
            return character;
        }

        // A mesh and its renderer; the art is a blank placeholder of that name.
        static MeshRenderer Model(string name, Transform parent)
        {
            var model = Add<MeshRenderer>(name, parent);
            // The object's name doubles as the Resources path for both assets, for example
            // "Classic body". Resources.Load returns null when no asset of that path and type
            // exists, leaving the material or mesh null.
            model.sharedMaterial = Resources.Load<Material>(name);
            model.gameObject.AddComponent<MeshFilter>().sharedMesh = Resources.Load<Mesh>(name);
            return model;
        }

        // The cosmetics of each family on their shelves (ids from 1; the DLC shelf's from 101), the wardrobe's error
        // and default items, the initial unlocks and the gifts.
        static CosmeticWardrobe MakeWardrobe()
        {
            // The root stays inactive while its components are added and filled in. Unity delays
            // their Awake until the root is activated below, by which point every field set here
            // is in place.
            var root = new GameObject("Cosmetics");
            root.SetActive(false);
            root.AddComponent<DontDestroyOnLoad>();
            Transform items = Add<Transform>("Items", root.transform);
            // Stays inactive even after the root is activated, so every cosmetic item object
            // remains inactive in the hierarchy.
            items.gameObject.SetActive(false);
            var wardrobe = root.AddComponent<CosmeticWardrobe>();

            // Ids count from 1 within each family, so several families share id 1. The crown, on
            // the DLC shelf, takes id 101.
            CarValues classic = Soapbox("Classic", 1, items), racer = Soapbox("Racer", 2, items), bathtub = Soapbox("Bathtub", 3, items);
            Hat cap = Hat<Hat>("Cap", CosmeticItemType.Hat, 1, items), topHat = Hat<Hat>("Top hat", CosmeticItemType.Hat, 2, items),
                pumpkin = Hat<Hat>("Pumpkin", CosmeticItemType.Hat, 3, items), crown = Hat<Hat>("Crown", CosmeticItemType.Hat, 101, items);
            Glasses shades = Hat<Glasses>("Shades", CosmeticItemType.Glasses, 1, items), monocle = Hat<Glasses>("Monocle", CosmeticItemType.Glasses, 2, items);
            BodyPaint blue = Color("Blue", 1, items), red = Color("Red", 2, items), gold = Color("Gold", 3, items);
            WheelValues spoked = Wheel("Spoked", 1, items), offroad = Wheel("Offroad", 2, items);
            ParagliderValues canvas = Glider("Canvas", 1, items), rainbow = Glider("Rainbow", 2, items);
            // Toot isn't one-shot and Honk is, which gives them tones 0 and 1.
            Cosmetic_HornValues toot = Horn("Toot", 1, false, items), honk = Horn("Honk", 2, true, items);

            wardrobe.zeepkistShelfs = Shelves(items, CosmeticItemType.Zeepkist, classic, racer, bathtub);
            wardrobe.hatShelfs = Shelves(items, CosmeticItemType.Hat, cap, topHat, pumpkin);
            // The crown gets its own shelf list and appears on no stock shelf.
            wardrobe.hatDLC = Shelves(items, CosmeticItemType.Hat, crown);
            // Only this one shelf is flagged as DLC.
            wardrobe.hatDLC[0].isDLC = true;
            wardrobe.hatDLC[0].DLC_appID = 100001;
            wardrobe.glassesShelfs = Shelves(items, CosmeticItemType.Glasses, shades, monocle);
            wardrobe.colorShelfs = Shelves(items, CosmeticItemType.BodyPaint, blue, red, gold);
            wardrobe.wheelShelfs = Shelves(items, CosmeticItemType.Wheel, spoked, offroad);
            wardrobe.paragliderShelfs = Shelves(items, CosmeticItemType.Paraglider, canvas, rainbow);
            wardrobe.hornShelfs = Shelves(items, CosmeticItemType.Horn, toot, honk);
            // The defaults reuse stock items that already sit on shelves.
            wardrobe.defaultOffroadWheel = offroad;
            wardrobe.defaultParaglider = canvas;
            wardrobe.errorZeepkist = Error(Soapbox("Unknown soapbox", 0, items), classic);
            wardrobe.errorHat = Error(Hat<HatValues>("Unknown hat", CosmeticItemType.Hat, 0, items), null);
            wardrobe.errorColor = Error(Color("Unknown colour", 0, items), blue);
            wardrobe.errorHorn = Error(Horn("Unknown horn", 0, false, items), toot);

            var progression = root.AddComponent<ProgressionManager>();
            // The crown is neither an initial unlock nor a gift in this method.
            progression.InitialZeepkists = new List<CosmeticItemBase> { classic, racer };
            progression.InitialHats = new List<CosmeticItemBase> { cap, topHat };
            progression.InitialGlasses = new List<CosmeticItemBase> { shades };
            progression.InitialColors = new List<CosmeticItemBase> { blue, red };
            progression.InitialWheels = new List<CosmeticItemBase> { spoked };
            progression.InitialParagliders = new List<CosmeticItemBase> { canvas };
            progression.InitialHorns = new List<CosmeticItemBase> { toot, honk };

            // The same GiftsManager is stored on the progression manager and kept in a local for
            // the assignments below.
            var gifts = progression.gifts = root.AddComponent<GiftsManager>();
            gifts.gifts_0_zeeprooms = new List<CosmeticItemBase> { bathtub };
            gifts.gifts_1_halloween = new List<CosmeticItemBase> { pumpkin };
            gifts.gifts_2_december = new List<CosmeticItemBase> { monocle };
            // The wheel gift is a GiftCollection component on its own child of the root, holding
            // only Offroad under the same name as its object.
            var wheels = Add<GiftCollection>("Offroad set", root.transform);
            wheels.giftClass = new GiftCollectionClass { gifts = new List<CosmeticItemBase> { offroad }, giftsCollectionName = "Offroad set" };
            gifts.gifts_3_wheels = new List<GiftCollection> { wheels };
            gifts.gifts_4_paragliders = new List<CosmeticItemBase> { rainbow };
            gifts.gifts_5_colors = new List<CosmeticItemBase> { gold };
            // Set to an empty list, not null.
            gifts.gifts_6_red = new List<CosmeticItemBase>();

            // The root's components wake here, after all their fields are filled.
            root.SetActive(true);
            // Filled in after activation, from the finished wardrobe.
            progression.AllAdventureLevels = AdventureScene.Levels(wardrobe);
            return wardrobe;
        }

        static T Item<T>(string name, CosmeticItemType family, int id, Transform items) where T : CosmeticItemBase
        {
            // The item's object name and its itemName are the same string.
            var item = Add<T>(name, items);
            item.itemName = name;
            item.itemType = family;
            item.itemID = id;
            return item;
        }

        static CarValues Soapbox(string name, int id, Transform items)
        {
            var soapbox = Item<CarValues>(name, CosmeticItemType.Zeepkist, id, items);
            // Asset names come from the item name, for example "Racer body" and "Racer wheel".
            soapbox.soapboxModel = Model(name + " body", soapbox.transform);
            soapbox.soapboxModelMesh = soapbox.soapboxModel.GetComponent<MeshFilter>();
            soapbox.wheelModelFront = Model(name + " wheel", soapbox.transform);
            soapbox.wheelModelFrontMesh = soapbox.wheelModelFront.GetComponent<MeshFilter>();
            return soapbox;
        }

        static T Hat<T>(string name, CosmeticItemType family, int id, Transform items) where T : HatValues
        {
            var hat = Item<T>(name, family, id, items);
            // The hat's model is created as a child but stored in no field. Every hat and pair of
            // glasses loads the same "Lock" asset for its lock renderer.
            Model(name + " model", hat.transform);
            hat.lockRenderer = Model("Lock", hat.transform);
            return hat;
        }

        static BodyPaint Color(string name, int id, Transform items)
        {
            var color = Item<BodyPaint>(name, CosmeticItemType.BodyPaint, id, items);
            // Loads, for example, the "Red skin" material; it is null when no such material
            // exists.
            color.skinColor = Resources.Load<Material>(name + " skin");
            return color;
        }

        static WheelValues Wheel(string name, int id, Transform items)
        {
            var wheel = Item<WheelValues>(name, CosmeticItemType.Wheel, id, items);
            // For the Offroad item this loads "Offroad wheel".
            wheel.wheelModel = Model(name + " wheel", wheel.transform);
            wheel.wheelMesh = wheel.wheelModel.GetComponent<MeshFilter>();
            return wheel;
        }

        static ParagliderValues Glider(string name, int id, Transform items)
        {
            var glider = Item<ParagliderValues>(name, CosmeticItemType.Paraglider, id, items);
            glider.gliderModel = Model(name + " canopy", glider.transform);
            glider.gliderMesh = glider.gliderModel.GetComponent<MeshFilter>();
            // Canopy and wires come from separate assets, such as "Rainbow canopy" and "Rainbow
            // wires".
            glider.wireModel = Model(name + " wires", glider.transform);
            glider.wireMesh = glider.wireModel.GetComponent<MeshFilter>();
            return glider;
        }

        static Cosmetic_HornValues Horn(string name, int id, bool oneShot, Transform items)
        {
            var horn = Item<Cosmetic_HornValues>(name, CosmeticItemType.Horn, id, items);
            horn.name_translation = name;
            horn.currentHornIsOneShot = oneShot;
            // The tone follows the one-shot flag: 1 when one-shot, 0 otherwise.
            horn.tone = oneShot ? 1 : 0;
            horn.previewHornModel = Model(name + " horn", horn.transform);
            return horn;
        }

        static T Error<T>(T item, CosmeticItemBase standIn) where T : CosmeticItemBase
        {
            item.isErrorCosmetic = true;
            item.replaceErrorWithThis = standIn;
            return item;
        }

        // One shelf of a family holding the items.
        static List<CosmeticShelf> Shelves(Transform items, CosmeticItemType family, params CosmeticItemBase[] cosmetics)
        {
            // The object is named from the enum value, as in "Hat shelf". The Hat family is passed
            // twice, so two objects share that name.
            var shelf = Add<CosmeticShelf>(family + " shelf", items);
            shelf.cosmeticType = family;
            shelf.cosmetics = new List<CosmeticItemBase>(cosmetics);
            foreach (CosmeticItemBase item in cosmetics)
            {
                // An item placed on more than one shelf would keep only the last one as its
                // parentShelf.
                item.parentShelf = shelf;
            }
            // Always returns a list of exactly one shelf. With no cosmetics given, that shelf is
            // empty.
            return new List<CosmeticShelf> { shelf };
        }
    }
}
