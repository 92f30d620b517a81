using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Everything is controlled here.
public partial class LEV_TREEGUNNN : MonoBehaviour {
    public LEV_LevelEditorCentral central;
    public LEV_TreeGunTreeHolder currentBlockBeingPlanted;
    public BlockProperties pipetteBlock;

    [Header("Pool Settings")]
    public LEV_TreeSeed seedPrefab;
    public int poolSize = 0;
    public List<LEV_TreeSeed> seedsPool;
    public List<int> freeSeeds;
    public int seedsPerSecond = 60;
    public AnimationCurve seedCurve;

    [Header("Other Shit")]
    public Vector2 spawnVelocity = new(25f, 5f);
    public ParticleSystem poofParticles;
    public AnimationCurve poofCurve;
    public LEV_TreeSeed tempNewSeed; // use this for our seed's init
    public float coolDownTimer = 0.15f;
    public float coolDownTicker = 0f;
    public Vector3 previousPosition;
    public ParticleSystem lazerParticles;
    public ParticleSystem snoeiParticles;
    public ParticleSystem pipetteParticles;
    public int smokeParticleCount = 0;
    public int lazerParticlecount = 0;

    [Header("Tree Spawn Properties")]
    public float minScale = 1f;
    public float maxScale = 3f;
    public float fieldSize = 2f;

    [Header("Tree Gun Model")]
    public Transform treeGunModel;
    public Transform treeGunSpawnPoint;
    public GameObject lamp_active;
    public GameObject lamp_inactive;
    public Transform trigger;
    public GeneralParticles shootLazerParticle;
    public GeneralParticles shootSnoeiParticle;
    public GeneralParticles shootPipetteParticle;
    public Vector3 direction;

    // gun models
    public Transform modeKnob;
    public GameObject normalGun;
    public GameObject snoeiGun;
    public GameObject lazerGun;
    public GameObject pipetteGun;
    public int currentMode;
    public bool lazerMode;
    // normal mode is 0, snoei is 1, lazer is 2, pipette is 3

    // texture
    public Texture2D snoeiTexture;
    public Texture2D pipetteTexture;

    //lights
    public GameObject pipetteLightOn;
    public GameObject pipetteLightOff;
    public BlockProperties selectionPaintBlock;

    [Header("Buttons")]
    public GameObject treeGunSettings;
    public LEV_CustomButton regularButton;
    public LEV_CustomButton lazerButton;
    public LEV_CustomButton pipetteButton;
    public LEV_CustomButton snoeiButton;
    public LEV_CustomButton settingsButton;
    public TMPro.TMP_InputField sizeField;
    public Image sizeFieldImage;
    public Image destroyRocksToggleImage;
    public Sprite spriteYes;
    public Sprite spriteNo;
    public GameObject destroyRocksLabel;
    public GameObject destroyRocksButton;
    public GameObject plantOnTreesLabel;
    public GameObject plantOnTreesButton;
    public Image plantOnTreesToggleImage;
    public GameObject NormalUpButton;
    public Image NormalUpToggleImage;
    public bool alsoDestroyRocks;
    public bool plantOnTrees;
    public bool normalUp;

    [Header("Screenshot Saturday")]
    public int ID1;
    public int ID2;
    public int ID3;
    public int ID4;

    public int blockIDtoShoot;
    public MeshRenderer display;

    /// <summary>
    /// Mode values: 0 normal, 1 snoei, 2 lazer, 3 pipette.
    /// </summary>
    public int GetSmokeParticleCount() {
        return smokeParticleCount;
    }

    public int GetCurrentMode() {
        return currentMode;
    }

    public bool hoveringNature() {
        return GetComponent<DynamicObject>().hovering;
    }

    public void Awake() {
        // alert central that this is going to host that data
        central.natureGun = this;
    }

    /// <summary>
    /// Returns a seed to the pool by hiding it and marking its index free again.
    /// </summary>
    public void FreeParticle(int index) {
        seedsPool[index].gameObject.SetActive(false);
        freeSeeds.Add(index);
    }

    /// <summary>
    /// Destroys every pooled seed and empties both lists, so SpawnParticle will build the pool
    /// again from nothing.
    /// </summary>
    public void ClearParticles() {
        freeSeeds = new();
        for (int i = 0; i < seedsPool.Count; i++) {
            freeSeeds.Add(i);
            seedsPool[i].gameObject.SetActive(false);
            Destroy(seedsPool[i].gameObject);
        }
        seedsPool = new();
        freeSeeds = new();
    }

    public void OnEnable() {
        SetRocksButtonActive(true);
        SetPlantOnTreesButtonActive(true);
        UpdateToggleButtonSprites();
    }

    public void SetRocksButtonActive(bool setActive) {
        destroyRocksButton.SetActive(setActive);
        destroyRocksLabel.SetActive(setActive);
    }

    public void SetPlantOnTreesButtonActive(bool setActive) {
        plantOnTreesButton.SetActive(setActive);
        plantOnTreesLabel.SetActive(setActive);
    }

    public void UpdateToggleButtonSprites() {
        destroyRocksToggleImage.sprite = alsoDestroyRocks ? spriteYes : spriteNo;
        plantOnTreesToggleImage.sprite = plantOnTrees ? spriteYes : spriteNo;
        NormalUpToggleImage.sprite = normalUp ? spriteYes : spriteNo;
    }

    public void ToggleDestroyRocks() {
        alsoDestroyRocks = !alsoDestroyRocks;
        UpdateToggleButtonSprites();
    }
    public void TogglePlantOnTrees() {
        plantOnTrees = !plantOnTrees;
        UpdateToggleButtonSprites();
    }

    public void ToggleOverrideNormalUp() {
        normalUp = !normalUp;
        UpdateToggleButtonSprites();
    }

    public void SetNewFieldSize() {
        // Parsed with the invariant culture, so the decimal separator is always a dot. Text that
        // is not a number throws.
        fieldSize = float.Parse(sizeField.text, CultureInfo.InvariantCulture);
    }

    public void OnDisable() {
        ChangeMode(0);
        DeactivateSettings();
    }
    /// <summary>
    /// Hides every gun model and lamp, then shows the one for newMode. Rock and tree toggles only
    /// appear for modes 0 and 1. The mode is saved to PlayerPrefs.
    /// </summary>
    public void ChangeMode(int newMode) {
        currentMode = newMode;

        normalGun.SetActive(false);
        snoeiGun.SetActive(false);
        lazerGun.SetActive(false);
        pipetteGun.SetActive(false);
        lamp_active.SetActive(false);
        lamp_inactive.SetActive(false);
        if (currentMode == 0) {
            normalGun.SetActive(true);
            SetRocksButtonActive(true);
            SetPlantOnTreesButtonActive(true);
        }
        else if (currentMode == 1) {
            snoeiGun.SetActive(true);
            SetRocksButtonActive(true);
            SetPlantOnTreesButtonActive(true);
        }
        else if (currentMode == 2) {
            lazerGun.SetActive(true);
            SetRocksButtonActive(false);
            SetPlantOnTreesButtonActive(false);
        }
        else if (currentMode == 3) {
            pipetteGun.SetActive(true);
            lamp_active.SetActive(true);
            SetRocksButtonActive(false);
            SetPlantOnTreesButtonActive(false);
        }


        if (currentMode == 0) {
            normalGun.SetActive(true);
        }
        else if (currentMode == 1) {
            snoeiGun.SetActive(true);
        }
        else if (currentMode == 2) {
            lazerGun.SetActive(true);
        }
        else if (currentMode == 3) {
            pipetteGun.SetActive(true);
        }

        PlayerPrefs.SetInt("NatureGunMode", currentMode);
    }

    public void GoToNormalMode() {
        ChangeMode(0);
        regularButton.clickAction = GoToNormalMode;
    }

    public void GoToSnoeiMode() {
        ChangeMode(1);
        snoeiButton.clickAction = GoToSnoeiMode;
    }

    public void GoToLazerMode() {
        ChangeMode(2);
        lazerButton.clickAction = GoToLazerMode;
    }

    public void GoToPipetteMode() {
        ChangeMode(3);
        pipetteButton.clickAction = GoToPipetteMode;
    }

    public void ActivateSettings() {
        treeGunSettings.SetActive(true);
        settingsButton.clickAction = DeactivateSettings;
    }
    public void DeactivateSettings() {
        treeGunSettings.SetActive(false);
        settingsButton.clickAction = ActivateSettings;
    }

    public void SetToTree(LEV_TreeGunTreeHolder newTree) {
        currentBlockBeingPlanted = newTree;

        currentBlockBeingPlanted.ApplyBlockProperties();

        //Set display
        LEV_SkybBlockManager.instance.EditDisplay(LEV_LevelEditorCentral.current_blockGrabbing);
    }


    /// <summary>
    /// Runs every frame. It copies its IDs from the last selected block, or from the hovered block
    /// when nothing is selected, and does nothing if that is null.
    /// </summary>
    public void UpdateCurrentTree() {
        // Our block... or us...?
        selectionPaintBlock = null;
        if (central.selection.list.Count > 0) {
            selectionPaintBlock = central.selection.list.Last();
            ID1 = selectionPaintBlock.myID.assetID;
            ID2 = selectionPaintBlock.myID.imageID;
            blockIDtoShoot = selectionPaintBlock.myID.ID;
            ID3 = 3; // Placeholder
            ID4 = 4; // Placeholder
        }
        else {
            selectionPaintBlock = LEV_LevelEditorCentral.current_blockGrabbing;
            if (selectionPaintBlock == null) {
                return;
            }
            ID1 = selectionPaintBlock.myID.assetID;
            ID2 = selectionPaintBlock.myID.imageID;
            blockIDtoShoot = selectionPaintBlock.myID.ID;
            ID3 = 3; // Placeholder
            ID4 = 4; // Placeholder
        }
        
        currentBlockBeingPlanted.ApplyBlockProperties(selectionPaintBlock);
    }

    public void UpdateNormalMode() {
        // We need to unselect our selection, if it gains it now
        // We need to set an object to be our point AND rotation
        // Then send it off to have its points done c:
        UnselectionPaint();

        RaycastHit hit = DoSelectionPaint(true);

        // NY OCD (this is really only necessary because the tooltip system sometimes needs to look at this tool too, and causes some errors due to wherever it was stored before
        gameObject.GetComponent<DynamicObject>().myProp = hit.collider != null ? hit.collider.gameObject.GetComponent<GeneralProp>() : null;
    }

    /// <summary>
    /// Restores the paint on the previously hit block before a new raycast repaints one.
    /// </summary>
    public void UnselectionPaint() {
        // get it back to how it was,
        if (selectionPaintBlock != null) {
            // so we can stack togehter pick sessions
            selectionPaintBlock.RestorePaint();
            selectionPaintBlock = null;
        }
    }

    public RaycastHit DoSelectionPaint(bool actuallPaint) {

        if (Physics.Raycast(transform.position, transform.forward, out RaycastHit hit, Mathf.Infinity)) {
            // get our ID and hover the block
            // set values based on ID
            BlockProperties s = hit.collider.transform.GetComponentInParent<BlockProperties>();

            // if we didnt select this block earlier (blocks with stuff on them dont count,
            // OR if we didnt want to paint over it
            if (s != null && ((alsoDestroyRocks == false && s.myID.ID > 1) || alsoDestroyRocks == true)) {

                selectionPaintBlock = s;
                if (currentMode == 1) {
                    s.BasePaint();
                    s._renderer.material.mainTexture = snoeiTexture;
                }
                else if (currentMode == 3 && actuallPaint == true) {
                    s.BasePaint();
                    s._renderer.material.mainTexture = pipetteTexture;
                }

            }

        }

        return hit;
    }

    public void UpdateSnoeiMode() {
        UnselectionPaint();

        // same thing as NORMAL mode, but now with textures yoooooo
        RaycastHit hit = DoSelectionPaint(true);

        // NY OCD (this is really only necessary because the tooltip system sometimes needs to look at this tool too, and causes some errors due to wherever it was stored before
        gameObject.GetComponent<DynamicObject>().myProp = hit.collider != null ? hit.collider.gameObject.GetComponent<GeneralProp>() : null;
    }

    public void UpdateLazerMode() {

        // check if we have a lock on something
        if (central.input.click == true) {
            // shoot
            SpawnLazer();
        }
        else if (LEV_LevelEditorCentral.current_blockGrabbing != null) {
            RaycastHit hit;
            bool didHit = Physics.Raycast(transform.position, transform.forward, out hit, Mathf.Infinity);
            // if our hit isnt our lock, reset it
            if (didHit == true && hit.transform.gameObject != LEV_LevelEditorCentral.current_blockGrabbing.gameObject.gameObject) {
                LEV_LevelEditorCentral.current_blockGrabbing.PropSetSomeParametersActive("item_HoverPropLayer", false);
                LEV_LevelEditorCentral.current_blockGrabbing = null;
            }

        }

        if (LEV_LevelEditorCentral.current_blockGrabbing == null) {
            // check if our mouse is hovering over something, and if so, select its block with its hoer
            RaycastHit hit;
            bool didHit = Physics.Raycast(transform.position, transform.forward, out hit, Mathf.Infinity);
            if (didHit == true) {
                BlockProperties myID = hit.transform.GetComponentInParent<BlockProperties>();
                if (myID != null) {
                    // We still need to activate the hover prop by ourselves I think :/
                    LEV_LevelEditorCentral.current_blockGrabbing = myID;
                    
                    // Turns on the hover layer of every prop under item_shader; this assumes the
                    // child exists and every child has a GeneralProp.
                    for (int i = 0; i < myID.gameObject.gameObject.transform.Find("item_shader").childCount; i++) {
                        GeneralProp c = myID.gameObject.gameObject.transform.Find("item_shader").GetChild(i).GetComponent<GeneralProp>();
                        c.obj["item_HoverPropLayer"].SetActive(true);
                    }
                }

                if (hit.transform.GetComponent<GeneralProp>() != null) {
                    LEV_LevelEditorCentral.current_propGrabbing = hit.transform.GetComponent<GeneralProp>();
                }
                else {
                    // A hit on a child collider takes its prop from the parent.
                    LEV_LevelEditorCentral.current_propGrabbing = hit.transform.parent != null ? hit.transform.parent.GetComponent<GeneralProp>() : null;
                }

            }
        }
    }

    public void DestroyPipetteBlock() {
        // first go through dynamic dictionaries to erase rock stuff
        if (central.selection.list.Count > 0 && central.selection.list.Last().myID.ID > 1) {
            // BAI BAI BACK TO THE POOL!
            // OR GONE.
            LEV_PoolManager.instance.RemoveBlock(central.blocks.IndexOf(central.selection.list.Last()), "From Pipette shoot");

            ScreenshotSaturday.instance.CenterPivotPaths();

            central.myGun.UnselectionPaint();
            central.myGun.selectionPaintBlock = null;

            central.selection.DeselectAllBlocks(false, null);
        }
    }

    public void CreateNewPipetteBlock(BlockProperties what) {
        //Only do this if level is open yeah?
        if (SceneManager_StaticHolder.Instance.sceneState == SceneManager_StaticHolder.SceneState.LevelEditor) {
            // First check if we DIDNT just hit a rock first
            if (LEV_LevelEditorCentral.current_blockGrabbing.myID.ID > 1) {
                DestroyPipetteBlock();
            }
            else {
                bool weCanContinue = true;

                // Now what were looking for is that are we PRETTY sure we hit fog right now?
                RaycastHit hit;
                bool didHit = Physics.Raycast(transform.position, transform.forward, out hit, Mathf.Infinity);
                if (didHit == true) {
                    // we basically just wanna check if the distance we're getting from vs the distance wed get from a block...
                    bool distance = hit.distance >= 2000; // eyeballed a bit
                    bool angle = Vector3.Angle(transform.forward, Vector3.down) >= 89; // also somewhat guessy

                    // if the two tests above dont equal, than a block won that could block go through rocks...
                    // we should always see if we hit something
                    if ((distance == false && angle == false) || distance == angle) {
                        weCanContinue = false;
                        DestroyPipetteBlock();
                    }
                    else {
                        // or just because this is the same as placing a block        
                        central.selection.DeselectAllBlocks(false, null);

                        // we wanna get the adress of the block being pointed at,
                        hit.transform.gameObject.GetComponent<BlockPointer>().FindMyEqual();
                        // Store data
                        TileSpawnData copyDataTag = LEV_LevelEditorCentral.current_blockGrabbing.coreSpawnData;
                        // Destroy old block
                        hit.transform.gameObject.GetComponent<BlockPointer>().alter.RemoveBlockAt(central.blocks.IndexOf(LEV_LevelEditorCentral.current_blockGrabbing), "From Pipette", false);
                        // THEN, undo the dynamic bs so we can put it somewhere else
                        central.dynamic.onNextDynamicTick.Add(() => central.palleteSpawner.StartDynamicPaletteBuild(1));
                        // Clears itself first so this one-time callback cannot run again, then
                        // schedules the copied block's spawn.
                        central.palleteSpawner.generate.restartPressed = () => {
                            central.palleteSpawner.generate.restartPressed = null;
                            central.palleteSpawner.CancelAllDynamic();

                            PaintPreview.repickPipetteCopy = copyDataTag;

                            if (blockIDtoShoot > 1) {
                                central.dynamic.onNextDynamicTick.Add(() => central.mySpawnManager.SpawnNewBlockFromGun(false, blockIDtoShoot));
                            }
                        };
                    }
                }


                //Then, we actually spawn the block
                if (weCanContinue == true) {
                    central.dynamic.onNextDynamicTick.Add(() => central.mySpawnManager.SpawnNewBlockFromGun(false, what.myID.ID));
                }


            }
        }
    }

    // then if doPipette is true, move the Vector 3 onto the block existing and pluck out its basic info (id, rotation, scale)
    // from there, start spawning in a block like the normal way, but instead of following our normal block of choice
    // we'll follow the data we just pulled

    public void UpdatePipetteMode() {
        if (central.input.click == true && trigger.GetComponent<MaterialSwapper>().isHovering == true) {
            // actually trigger for real
            LEV_TreeGunTreeHolder block = new() {
                Rotation = Vector3.one,
                Scale = Vector3.one,
                AssetID = 1,
                CrosshairID = 2,
                ID = 1
            };
            if (central.selection.list.Count > 0) {
                BlockProperties selectedBlock = central.selection.list.Last();
                block.Rotation = selectedBlock.transform.eulerAngles;
                block.Scale = selectedBlock.transform.localScale;
                block.AssetID = selectedBlock.myID.assetID;
                block.ID = selectedBlock.myID.ID;
                block.CrosshairID = selectedBlock.myID.imageID;
            }
            else {
                block.ID = 1;
                block.AssetID = 1;
                block.CrosshairID = 2;
                // With nothing selected, a fixed default scale is used for the held block.
                block.Scale = new Vector3(14.1f, 0.1f, 1f);
            }
            
            SetToTree(block);
        }

        if (ShootRaycast(trigger.GetComponent<MaterialSwapper>().hitboxMask).Item1 == true) {
            // Get our selection, as usual.
            // shoot the pipette
            UnselectionPaint();
            RaycastHit hit = DoSelectionPaint(true);

            // Dont even get into this bs, we just want the block and the block only
            if (LEV_LevelEditorCentral.current_blockGrabbing != null) {
                CreateNewPipetteBlock(LEV_LevelEditorCentral.current_blockGrabbing);
            }
            else {
                Debug.Log("I CANT HIT IT IS NULL");
            }
            
            // NY OCD (this is really only necessary because the tooltip system sometimes needs to look at this tool too, and causes some errors due to wherever it was stored before
            gameObject.GetComponent<DynamicObject>().myProp = hit.collider != null ? hit.collider.gameObject.GetComponent<GeneralProp>() : null;
        }
    }

    public void GoToNormalOrLazerMode() {
        if (currentMode == 2) {
            GoToLazerMode();
        }
        else { // always 0
            GoToNormalMode();
        }
    }

    // modifying updates with switch mode logic
    public void Update() {
        // so we know where to delete
        UpdateCurrentTree();
        // determine if we click the right things, then RUN OUR ACTUAL FUNCTIONS
        if (LEV_LevelEditorCentral.current_activeTool == LEV_LevelEditorCentral.Tool.nature && gameObject.GetComponent<DynamicObject>().inspector.Find("Header/Header_MainLayout").gameObject.activeInHierarchy == false) {
            // The mouse position remaps onto Euler angles and scroll adds 15 degrees of roll per
            // unit.
            if (currentMode == 0) {
                direction = Quaternion.Euler(new Vector3(
                            CenterFunctions.Remap01to100(central.input.mousePosNormalized.y), // use the averaged normalized XY mouse pos
                            CenterFunctions.Remap01to100(central.input.mousePosNormalized.x),
                            central.input.scroll * 15f)) * transform.forward; // always use the forward direction
                lamp_inactive.SetActive(true);
                for (int i = 0; i < lamp_inactive.transform.childCount; i++) {
                    lamp_inactive.transform.GetChild(i).gameObject.SetActive(false);
                }
                UpdateNormalMode();
            }
            else if (currentMode == 1) {
                lamp_inactive.SetActive(true);
                for (int i = 0; i < lamp_inactive.transform.childCount; i++) {
                    lamp_inactive.transform.GetChild(i).gameObject.SetActive(true);
                }
                // use our controller flat out
                // center of the screen is just 0 degrees
                direction = transform.forward;
                central.heldObject.origin = treeGunModel.position;
                central.heldObject.direction = transform.forward;
                central.heldObject.CalculatePoints();
                UpdateSnoeiMode();
            }
            else if (currentMode == 2) {
                lamp_inactive.SetActive(true);
                for (int i = 0; i < lamp_inactive.transform.childCount; i++) {
                    lamp_inactive.transform.GetChild(i).gameObject.SetActive(true);
                }
                central.heldObject.origin = treeGunModel.position;
                central.heldObject.direction = transform.forward;
                central.heldObject.CalculatePoints();
                UpdateLazerMode();
            }
            else if (currentMode == 3) {
                lamp_active.SetActive(true);
                lamp_inactive.SetActive(false);
                central.heldObject.origin = treeGunModel.position;
                central.heldObject.direction = transform.forward;
                central.heldObject.CalculatePoints();
                UpdatePipetteMode();
            }

            // we wanna make sure each mode is veriable, so we'll adjust what grabbing lock is
            if (Physics.Raycast(transform.position, transform.forward, out RaycastHit hit, Mathf.Infinity, ~LayerMask.GetMask("Bloom & Sun"))) {
                BlockPointer s = hit.transform.gameObject.GetComponent<BlockPointer>();
                if (s != null) {
                    BlockProperties t = s.alter;
                    LEV_LevelEditorCentral.current_blockGrabbing = t;

                    // and prop grabbing for our nature gun lockin
                    GeneralProp p = hit.transform.gameObject.GetComponent<GeneralProp>();
                    if (p != null) {
                        LEV_LevelEditorCentral.current_propGrabbing = p;
                    }
                }
            }

            // only spawn the seeds if we arent over over top of the settings
            treeGunModel.gameObject.SetActive(true);
            if (GetComponent<DynamicObject>().inspector.gameObject.activeInHierarchy == false) {
                // if we have something to plant and we clicked on something to plant
                if (central.input.click == true) {
                    coolDownTicker = coolDownTimer;
                    if (currentMode == 0) {
                        SpawnParticle(Mathf.CeilToInt(seedsPerSecond * Time.deltaTime));
                    }
                }
                else {
                    // so you cant hold it 
                    coolDownTicker = 0;
                }
            }
            else {
                SpawnParticle(0);
            }

        }
        else {
            // Hidden whenever the nature tool is not in use.
            treeGunModel.gameObject.SetActive(false);
        }

        // only update these as time passes
        for (int i = 0; i < seedsPool.Count; i++) {
            LEV_TreeSeed seed = seedsPool[i];
            if (seed.gameObject.activeInHierarchy == true) {
                Vector3 dir = seed.up;
                if (normalUp) {
                    dir = Vector3.Lerp(seed.up, transform.forward, 0.32f);
                }

                seed.rb.velocity = dir * spawnVelocity.y;

                Vector3 normalDirection = Vector3.Normalize(seed.rb.velocity);
                // make the seed larger in the direction its going, and smaller at the "base"

                Vector3 seedScale = (0.3f * seedCurve.Evaluate(1 - (Mathf.Abs(1 - (normalDirection.y * 4))))) * new Vector3(1, 2, 1);
                seed.transform.GetChild(0).localScale = seedScale;
            }
        }

        // Spawn Lazer On Button Press
        if (currentMode == 2) {
            // The cooldown only counts down while the button is up, so holding it fires once.
            if (central.input.click == true && coolDownTicker == 0f) {
                // Just in case we attached a new tree to our gun first
                ChangeMode(2);
                SpawnLazer();
                coolDownTicker = coolDownTimer;
                LEV_WorkerObjects.SpawnScoopMat(direction == Vector3.zero ? treeGunSpawnPoint.forward : direction);
            }
            else if (central.input.click == false) {
                // Ticks down toward zero. It may go slightly below 0, and then it no longer equals
                // 0f.
                coolDownTicker -= coolDownTicker <= 0 ? 0 : Time.deltaTime;
            }

        }

    }

    public void SpawnLazer() {
        // First do the magick color logic
        LEV_PaletteSpawner.EditMeshColor();

        // then actually do the lazer
        lazerParticles.transform.position = treeGunSpawnPoint.position;
        lazerParticles.transform.rotation = trigger.transform.rotation;
        
        // Then also do the frickin scoop logic
        central.input.leftClick_isHeld = true;
        central.input.click = true;
        central.dynamic.onNextDynamicTick.Add(delegate () {
            LEV_WorkerObjects.SpawnScoopMat(central.myGun.direction == Vector3.zero ? central.myGun.treeGunSpawnPoint.forward : central.myGun.direction);
            central.palleteSpawner.AmIDone();
        });
        LEV_WorkerObjects.SpawnScoopMat(central.myGun.direction == Vector3.zero ? central.myGun.treeGunSpawnPoint.forward : central.myGun.direction);
    }

    public void PlantTree(Vector3 point, BlockProperties blockToPlant, Vector3 hitNormal) {
        LEV_TreeGunTreeHolder seed = new() {
            Position = point,
            Scale = blockToPlant.transform.localScale,
            Rotation = Quaternion.LookRotation(hitNormal, Vector3.up).eulerAngles,
            CrosshairID = blockToPlant.myID.imageID,
            AssetID = blockToPlant.myID.assetID,
            ReturnThisBlockAsThisInt = -1
        };
        if (alsoDestroyRocks == true) {
            LEV_LevelEditorCentral.current_blockGrabbing = blockToPlant;
            LEV_PoolManager.instance.RemoveBlock(central.blocks.IndexOf(LEV_LevelEditorCentral.current_blockGrabbing));
        }
        else {
            // Without destroyRocks, a spare block is spawned at height 250 next to the planted
            // one.
            central.mySpawnManager.SpawnBlock(new Vector3(0f, 250f, 0f), Quaternion.identity, blockToPlant.transform.localScale, 1, 1, false);
        }
        central.mySpawnManager.SpawnBlock(seed.Position, Quaternion.Euler(seed.Rotation), seed.Scale, seed.AssetID, seed.CrosshairID, false);
    }

    public void SpawnParticle(int amount) {
        for (int i = 0; i < amount; i++) {
            // Picks a random free index when one exists.
            if (freeSeeds.Count > 0) {
                // everything fine, get a free particle
                int newSeedI = freeSeeds[Random.Range(0, freeSeeds.Count)];
                LEV_TreeSeed newSeed = seedsPool[newSeedI];
                newSeed.particleSpawner = this;

                //position, direction
                newSeed.Spawn(treeGunSpawnPoint.position, transform.TransformVector(spawnVelocity), currentBlockBeingPlanted.ToBlockProperties());
                freeSeeds.Remove(newSeedI);
            }
            else {
                // otherwise make a new one, and add it to the pool
                LEV_TreeSeed newSeed = Instantiate(seedPrefab.gameObject).GetComponent<LEV_TreeSeed>();
                LEV_TreeSeed newSeedTemp = newSeed.transform.GetChild(0).GetComponent<LEV_TreeSeed>();
                newSeedTemp.poolIndex = seedsPool.Count;
                seedsPool.Add(newSeedTemp);
                newSeed.transform.position = treeGunSpawnPoint.position;
                newSeedTemp.particleSpawner = this;

                newSeedTemp.Spawn(treeGunSpawnPoint.position, transform.TransformVector(spawnVelocity), currentBlockBeingPlanted.ToBlockProperties());
            }
        }
    }

    /// <summary>
    /// Casts from the gun straight ahead against the given layers.
    /// </summary>
    public (bool, RaycastHit) ShootRaycast(LayerMask mask) {
        bool didHit = Physics.Raycast(transform.position, transform.forward, out RaycastHit hit, Mathf.Infinity, mask);
        return (didHit, hit);
    }

    public float GetTrailVertexDistance() {
        float bigone = 0f;
        float smallone = Mathf.Infinity;
        for (int t = 0; t < lazerParticles.transform.childCount; t++) {
            VolcanicSparkTrail trailThing = lazerParticles.transform.GetChild(t).GetComponentInChildren<VolcanicSparkTrail>();
            if (trailThing.m_vertexRoots.Count > 0) {
                if (trailThing.m_vertexRoots[0].debug_worldVectors.Count > bigone) {
                    bigone = trailThing.m_vertexRoots[0].debug_worldVectors.Count;
                }
                if (trailThing.m_vertexRoots[0].debug_worldVectors.Count < smallone) {
                    smallone = trailThing.m_vertexRoots[0].debug_worldVectors.Count;
                }
            }
        }
        // Difference between the longest and shortest first-root vertex counts across trails;
        // gives 0 when there are none.
        return Mathf.Abs(bigone - smallone);
    }
}
