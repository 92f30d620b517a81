using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public class SetupCar : MonoBehaviour
{
    #region public variables

    public PlayerManager manager;
    public CosmeticWardrobe wardrobe;
    public bool displayErrorCosmetics;

    #region header player inputs

    [Header("Player Inputs")]
    [SerializeField]
    public List<PlayerInputs> Inputs;

    #endregion

    public LevelScriptableObject GlobalLevel;
    public New_ControlCar cc;
    public Camera theCamera;
    public CreateSkyboxCamera skyboxCamera;

    public List<MeshRenderer> leftArms;
    public List<MeshRenderer> rightArms;
    public List<MeshRenderer> leftLegs;
    public List<MeshRenderer> rightLegs;

    public SkinnedMeshRenderer character;
    public SkinnedMeshRenderer ragdollCharacter;
    public MeshRenderer soapbox;

    public New_SteeringModule steeringModuleRight;
    public New_SteeringModule steeringModuleLeft;

    public ParagliderPilot paraglider;

    public MeshRenderer wheelRF;
    public MeshRenderer offroadWheelRF;
    public DamageWheel damageRF;

    public MeshRenderer wheelRR;
    public MeshRenderer offroadWheelRR;
    public DamageWheel damageRR;

    public MeshRenderer wheelLF;
    public MeshRenderer offroadWheelLF;
    public DamageWheel damageLF;

    public MeshRenderer wheelLR;
    public MeshRenderer offroadWheelLR;
    public DamageWheel damageLR;

    public List<MeshRenderer> suspension;

    public Transform hatParent;

    public HatValues theHat;
    public HatValues theGlasses;

    public ReadyToReset reseter;

    public EnableFlyingCamera flyingCameraScript;
    public FakeRagdollManager fakeRagdoll;
    public DamageCharacterScript characterDamage;

    public Transform cinematicLookat1;
    public Transform cinematicLookat2;
    public Transform cinematicLookat3;
    public Transform cinematicLock4;

    public Transform auxObjects;
    public DamageCarScript damageCarScript;
    public GameObject deadRagdoll;
    public Transform deadRagdollTop;
    public SwitchCamera cameraSwitcher;

    public ParticleSystem noteParticle;
    #endregion

    #region class defs

    [Serializable]
    public class PlayerInputs
    {
        public InputActionScriptableObject SteerAction;
        public InputActionScriptableObject BrakeAction;
        public InputActionScriptableObject ArmsUpAction;
        public InputActionScriptableObject ResetAction;

        public InputActionScriptableObject PitchAnalog;
        public InputActionScriptableObject PitchForward;
        public InputActionScriptableObject PitchBackward;

        public InputActionScriptableObject RollAnalog;
        public InputActionScriptableObject RollRight;
        public InputActionScriptableObject RollLeft;

        public InputActionScriptableObject Horn;
    }

    #endregion

    public void Awake()
    {
        displayErrorCosmetics = false;

        var shopAsset = FileManager.GetAsset("CosmeticShop");
        var shop = JsonConvert.DeserializeObject<CosmeticsV16>(shopAsset);

#if DEBUG
        var itemCSharpFile = "";
        foreach (var soapbox in shop.soapboxes)
        {
            itemCSharpFile += $"public readonly new Cosmetic(\"{soapbox.itemName}\", {soapbox.price});\n";
            if (soapbox.purchaseablePrefab != null) 
                FileManager.AddAsset("personalization:" + soapbox.itemName, soapbox.purchaseablePrefab.item);
        }
        
        foreach (var hats in shop.hats)
        {
            itemCSharpFile += $"public readonly new Cosmetic(\"{hats.itemName}\", {hats.price});\n";
            if (hats.purchaseablePrefab != null) 
                FileManager.AddAsset("personalization:" + hats.itemName, hats.purchaseablePrefab.item);
        }

        foreach (var cococircles in shop.cocokiricircles)
        {
            itemCSharpFile += $"public readonly new Cosmetic(\"{cococircles.itemName}\", {cococircles.price});\n";
            if (cococircles.purchaseablePrefab != null) 
                FileManager.AddAsset("personalization:" + cococircles.itemName, cococircles.purchaseablePrefab.item);
        }

        foreach (var paraglider in shop.paragliders)
        {
            itemCSharpFile += $"public readonly new Glider(\"{paraglider.itemName}\", {paraglider.price});\n";
            if (paraglider.purchaseablePrefab != null) 
                FileManager.AddAsset("personalization:" + paraglider.itemName, paraglider.purchaseablePrefab.item);
        }

        foreach (var scenery in shop.scenery)
        {
            itemCSharpFile += $"public readonly new Scenery(\"{scenery.itemName}\", {scenery.price});\n";
            if (scenery.purchaseablePrefab != null) 
                FileManager.AddAsset("personalization:" + scenery.itemName, scenery.purchaseablePrefab.item);
        }

        foreach (var character in shop.characters)
        {
            itemCSharpFile += $"public readonly new Character(\"{character.itemName}\", {character.price});\n";
            if (character.purchaseablePrefab != null) 
                FileManager.AddAsset("personalization:" + character.itemName, character.purchaseablePrefab.item);
        }

        foreach (var horn in shop.horns)
        {
            itemCSharpFile += $"public readonly new Horn(\"{horn.itemName}\", {horn.price});\n";
            if (horn.purchaseablePrefab != null) 
                FileManager.AddAsset("personalization:" + horn.itemName, horn.purchaseablePrefab.item);
        }

        itemCSharpFile += "\n\nRemember to change the name.";
        
        Debug.Log($"===> go paste this into CosmeticShop.CSharpFile.cs!! <===\n{itemCSharpFile}");

#endif
        
        
        switch (SceneManager.GetActiveScene().name)
        {
            case "Singleplayer":
            case "Tutorial":
            case "Replay":
            case "Test":
                DoCarSetupSingleplayer();
                break;
            case "MultiplayerLobby":
            default:
                paraglider.gameObject.SetActive(false);
                break;
        }

        var mc = cc.gameObject.AddComponent<MemoryCleaner>();
        mc.Clear();
    }

    public void SetupAuxObjects(Object_Soapbox soapbox)
    {
        auxObjects.GetChild(0).gameObject.SetActive(soapbox.cinematicLookAtEnabledOne);
        auxObjects.GetChild(1).gameObject.SetActive(soapbox.cinematicLookAtEnabledTwo);
        auxObjects.GetChild(2).gameObject.SetActive(soapbox.cinematicLookAtEnabledThree);
        auxObjects.GetChild(3).gameObject.SetActive(soapbox.cinematicLookAtEnabledFour);

        auxObjects.GetChild(0).localPosition = soapbox.cinematicLookAtOne;
        auxObjects.GetChild(1).localPosition = soapbox.cinematicLookAtTwo;
        auxObjects.GetChild(2).localPosition = soapbox.cinematicLookAtThree;
        auxObjects.GetChild(3).localPosition = soapbox.cinematicLookAtFour;

        auxObjects.GetChild(0).localRotation = Quaternion.Euler(soapbox.cinematicLookAtOneRotation);
        auxObjects.GetChild(1).localRotation = Quaternion.Euler(soapbox.cinematicLookAtTwoRotation);
        auxObjects.GetChild(2).localRotation = Quaternion.Euler(soapbox.cinematicLookAtThreeRotation);
        auxObjects.GetChild(3).localRotation = Quaternion.Euler(soapbox.cinematicLookAtFourRotation);

        foreach (var particleSys in auxObjects.GetComponentsInChildren<ParticleSystem>())
        {
            particleSys.Stop();
            particleSys.transform.parent = FileManager.grandparent;
            if (particleSys.transform.name == "fxDropletTrail")
            {
                particleSys.gameObject.GetComponent<TrailTrailFade>().car = cc.gameObject;
            }
        }
    }

    public void SetupSoapbox(CosmeticsV16 cosmetics)
    {
        damageCarScript.parts = new List<GameObject>();
        wardrobe.soapboxItemsList = new List<GameObject>();

        var soapboxInstance = Instantiate(cosmetics.soapbox);
        
        soapbox.GetComponent<MeshFilter>().mesh = soapboxInstance.item.boxMesh;
        soapbox.material = soapboxInstance.item.boxMaterial;

        cc.coll1.center = soapboxInstance.item.centerColliderPosition;
        cc.coll1.radius = soapboxInstance.item.centerColliderRadius;
        cc.coll1.height = soapboxInstance.item.centerColliderHeight;

        wheelRF.enabled = !soapboxInstance.item.makeWheelModelsInvisible;
        wheelRR.enabled = !soapboxInstance.item.makeWheelModelsInvisible;
        wheelLF.enabled = !soapboxInstance.item.makeWheelModelsInvisible;
        wheelLR.enabled = !soapboxInstance.item.makeWheelModelsInvisible;

        var savedAngle = cc.cs.transform.localEulerAngles;
        cc.cs.transform.localPosition = Vector3.zero;
        cc.cs.transform.localEulerAngles = Vector3.zero;

        wheelRF.transform.localPosition = soapboxInstance.item.wheelOffset;
        wheelLF.transform.localPosition = soapboxInstance.item.wheelOffset;

        cc.suspensionForce = soapboxInstance.item.suspensionForce;
        cc.stiffness = soapboxInstance.item.stiffness;
        cc.replaceModelSteering = soapboxInstance.item.replaceModelSteering;

        cc.gear_up_factor = soapboxInstance.item.gear_up_factor;
        cc.gear_down_factor = soapboxInstance.item.gear_down_factor;

        cc.diffforce = soapboxInstance.item.diffforce;

        cc.rollUprightTorque = soapboxInstance.item.rollUprightTorque;
        cc.rollUprightTorqueInAir = soapboxInstance.item.rollUprightTorqueInAir;
        cc.maxRollUprightAngularSpeed = soapboxInstance.item.maxRollUprightAngularSpeed;

        cc.brakingTorque = soapboxInstance.item.brakingTorque;

        cc.antiroll = soapboxInstance.item.antiroll;
        cc.totalBouncyPointForce = soapboxInstance.item.totalBouncyPointForce;

        cc.passiveRotation = soapboxInstance.item.passiveRotation;

        cc.newGroundDetect = soapboxInstance.item.newGroundDetect;

        cc.forceLocked = soapboxInstance.item.forceLocked;
        cc.forceLockedTo = soapboxInstance.item.forceLockedTo;
        
        cc.RBoffsetStat = soapboxInstance.item.CenterOfMassOffset;

        var localPosLeft = new Vector3(-soapboxInstance.item.steeringAxisOffset, 0f, 0f);
        soapbox.transform.localPosition = new Vector3(soapboxInstance.item.boxXOffset,
            soapboxInstance.item.boxYOffset, soapboxInstance.item.boxZOffset);

        leftArms[0].gameObject.SetActive(soapboxInstance.item.enableHandOne);
        rightArms[0].gameObject.SetActive(soapboxInstance.item.enableHandOne);
        leftArms[1].gameObject.SetActive(soapboxInstance.item.enableHandTwo);
        rightArms[1].gameObject.SetActive(soapboxInstance.item.enableHandTwo);
        leftLegs[0].gameObject.SetActive(soapboxInstance.item.enableFootOne);
        rightLegs[0].gameObject.SetActive(soapboxInstance.item.enableFootOne);
        leftLegs[1].gameObject.SetActive(soapboxInstance.item.enableFootTwo);
        rightLegs[1].gameObject.SetActive(soapboxInstance.item.enableFootTwo);

        if (fakeRagdoll.ragdolled)
        {
            characterDamage.head.localPosition = soapboxInstance.item.headPosition;
            characterDamage.head.localRotation = Quaternion.Euler(soapboxInstance.item.headRotation);
        }
        else
        {
            characterDamage.head.localPosition = soapboxInstance.item.ragdollHeadPosition;
            characterDamage.head.localRotation = Quaternion.Euler(soapboxInstance.item.ragdollHeadRotation);
        }

        fakeRagdoll.storePosition = soapboxInstance.item.leftHandPos;
        fakeRagdoll.storePositionRight = soapboxInstance.item.rightHandPos;
        fakeRagdoll.storePositionRagdoll = soapboxInstance.item.leftHandPosRagdoll;
        fakeRagdoll.storePositionRightRagdoll = soapboxInstance.item.rightHandPosRagdoll;
        fakeRagdoll.storeRotation = soapboxInstance.item.leftHandRot;
        fakeRagdoll.storeRotationRight = soapboxInstance.item.rightHandRot;

        SetupAuxObjects(soapboxInstance.item);

        cc.cs.chassisCenter.position = cc.cs.chassisCenterStart.position + soapboxInstance.item.specialPos;

        cc.origRot = Quaternion.identity;
        cc.steeringMax = soapboxInstance.item.steerMax;
        
        cc.gravity = new Vector3(0f, 0f - soapboxInstance.item.Gravity, 0f);

        cc.groundCheckPoints[0].localPosition =
            new Vector3(0f, 0f, soapboxInstance.item.frontWheelOffset);
        cc.groundCheckPoints[1].localPosition =
            new Vector3(0f, 0f, 0f - soapboxInstance.item.backWheelOffset);
        cc.groundCheckPoints[2].localPosition =
            new Vector3(0f - soapboxInstance.item.sideWheelOffset, 0f, 0f);
        cc.groundCheckPoints[3].localPosition =
            new Vector3(soapboxInstance.item.sideWheelOffset, 0f, 0f);

        cc.groundCheckPoints[0].GetChild(0).transform.localPosition = new Vector3(0f, soapboxInstance.item.raycastOffset, 0f);
        cc.groundCheckPoints[1].GetChild(0).transform.localPosition = new Vector3(0f, soapboxInstance.item.raycastOffset, 0f);
        cc.groundCheckPoints[2].GetChild(0).transform.localPosition = new Vector3(0f, soapboxInstance.item.raycastOffset, 0f);
        cc.groundCheckPoints[3].GetChild(0).transform.localPosition = new Vector3(0f, soapboxInstance.item.raycastOffset, 0f);

        cc.boundaryWalls = soapboxInstance.item.replacePlanes;

        wheelRF.transform.localScale = soapboxInstance.item.wheelScale;
        wheelRR.transform.localScale = soapboxInstance.item.wheelScale;
        wheelLF.transform.localScale = soapboxInstance.item.wheelScale;
        wheelLR.transform.localScale = soapboxInstance.item.wheelScale;

        wheelRF.sharedMaterial = soapboxInstance.item.wheelMaterial;
        wheelRR.sharedMaterial = soapboxInstance.item.wheelMaterial;
        wheelLF.sharedMaterial = soapboxInstance.item.wheelMaterial;
        wheelLR.sharedMaterial = soapboxInstance.item.wheelMaterial;

        offroadWheelRF.transform.localScale = soapboxInstance.item.offroadWheelScale;
        offroadWheelRR.transform.localScale = soapboxInstance.item.offroadWheelScale;
        offroadWheelLF.transform.localScale = soapboxInstance.item.offroadWheelScale;
        offroadWheelLR.transform.localScale = soapboxInstance.item.offroadWheelScale;

        damageRF.mainSphere.transform.localScale = soapboxInstance.item.offroadWheelScale - new Vector3(0.1f, 0.1f, 0.1f);
        damageRR.mainSphere.transform.localScale = soapboxInstance.item.offroadWheelScale - new Vector3(0.1f, 0.1f, 0.1f);
        damageLF.mainSphere.transform.localScale = soapboxInstance.item.offroadWheelScale - new Vector3(0.1f, 0.1f, 0.1f);
        damageLR.mainSphere.transform.localScale = soapboxInstance.item.offroadWheelScale - new Vector3(0.1f, 0.1f, 0.1f);

        offroadWheelRF.sharedMaterial = soapboxInstance.item.wheelMaterial;
        offroadWheelRR.sharedMaterial = soapboxInstance.item.wheelMaterial;
        offroadWheelLF.sharedMaterial = soapboxInstance.item.wheelMaterial;
        offroadWheelLR.sharedMaterial = soapboxInstance.item.wheelMaterial;

        wheelRF.transform.localPosition = soapboxInstance.item.frontWheelPosition + localPosLeft;
        damageRF.sphere.transform.localPosition = soapboxInstance.item.frontWheelPosition + localPosLeft;
        wheelRR.transform.localPosition = soapboxInstance.item.backWheelPosition + localPosLeft;
        damageRR.sphere.transform.localPosition = soapboxInstance.item.backWheelPosition + localPosLeft;

        wheelLF.transform.localPosition = soapboxInstance.item.frontWheelPositionLeft;
        damageLF.sphere.transform.localPosition = soapboxInstance.item.frontWheelPositionLeft;
        wheelLR.transform.localPosition = soapboxInstance.item.backWheelPositionLeft;
        damageLR.sphere.transform.localPosition = soapboxInstance.item.backWheelPositionLeft;

        offroadWheelRF.transform.localPosition = soapboxInstance.item.offroadWheelPositionOffsetFrontRight + localPosLeft + new Vector3(0f, 0.5f, 0f);
        damageRF.mainSphere.transform.localPosition = soapboxInstance.item.offroadWheelPositionOffsetFrontRight + localPosLeft + new Vector3(0f, 0.5f, 0f);
        offroadWheelRR.transform.localPosition = soapboxInstance.item.offroadWheelPositionOffsetBackRight + localPosLeft + new Vector3(0f, 0.5f, 0f);
        damageRR.mainSphere.transform.localPosition = soapboxInstance.item.offroadWheelPositionOffsetBackRight + localPosLeft + new Vector3(0f, 0.5f, 0f);

        offroadWheelLF.transform.localPosition = soapboxInstance.item.offroadWheelPositionOffsetFrontLeft + new Vector3(0f, 0.5f, 0f);
        damageLF.mainSphere.transform.localPosition = soapboxInstance.item.offroadWheelPositionOffsetFrontLeft + new Vector3(0f, 0.5f, 0f);
        offroadWheelLR.transform.localPosition = soapboxInstance.item.offroadWheelPositionOffsetBackLeft + new Vector3(0f, 0.5f, 0f);
        damageLR.mainSphere.transform.localPosition = soapboxInstance.item.offroadWheelPositionOffsetBackLeft + new Vector3(0f, 0.5f, 0f);

        wheelRF.gameObject.SetActive(soapboxInstance.item.regularWheelModels);
        wheelRR.gameObject.SetActive(soapboxInstance.item.regularWheelModels);
        wheelLF.gameObject.SetActive(soapboxInstance.item.regularWheelModels);
        wheelLR.gameObject.SetActive(soapboxInstance.item.regularWheelModels);

        offroadWheelRF.gameObject.SetActive(soapboxInstance.item.offroadWheelModels);
        offroadWheelRR.gameObject.SetActive(soapboxInstance.item.offroadWheelModels);
        offroadWheelLF.gameObject.SetActive(soapboxInstance.item.offroadWheelModels);
        offroadWheelLR.gameObject.SetActive(soapboxInstance.item.offroadWheelModels);

        steeringModuleLeft.transform.localPosition = localPosLeft;

        steeringModuleRight.transform.localPosition = new Vector3(soapboxInstance.item.steeringAxisOffset, 0f, 0f);
        

        wheelRF.material.SetFloat("_Smoothness", soapboxInstance.item.material_smoothness);
        wheelRF.material.SetFloat("_Metallic", soapboxInstance.item.material_Metalic);

        wheelRR.material.SetFloat("_Smoothness", soapboxInstance.item.material_smoothness);
        wheelRR.material.SetFloat("_Metallic", soapboxInstance.item.material_Metalic);

        wheelLF.material.SetFloat("_Smoothness", soapboxInstance.item.material_smoothness);
        wheelLF.material.SetFloat("_Metallic", soapboxInstance.item.material_Metalic);

        wheelLR.material.SetFloat("_Smoothness", soapboxInstance.item.material_smoothness);
        wheelLR.material.SetFloat("_Metallic", soapboxInstance.item.material_Metalic);

        offroadWheelRF.material.SetFloat("_Smoothness", soapboxInstance.item.material_smoothness);
        offroadWheelRF.material.SetFloat("_Metallic", soapboxInstance.item.material_Metalic);

        offroadWheelRR.material.SetFloat("_Smoothness", soapboxInstance.item.material_smoothness);
        offroadWheelRR.material.SetFloat("_Metallic", soapboxInstance.item.material_Metalic);

        offroadWheelLF.material.SetFloat("_Smoothness", soapboxInstance.item.material_smoothness);
        offroadWheelLF.material.SetFloat("_Metallic", soapboxInstance.item.material_Metalic);

        offroadWheelLR.material.SetFloat("_Smoothness", soapboxInstance.item.material_smoothness);
        offroadWheelLR.material.SetFloat("_Metallic", soapboxInstance.item.material_Metalic);

        steeringModuleRight.upDot = soapboxInstance.item.upDotFactor;

        foreach (var suspensions in suspension)
        {
            suspensions.sharedMaterial = soapboxInstance.item.suspensionMaterial;
        }

        cameraSwitcher.defaultForward = soapboxInstance.item.cameraForward;

        GameObject soapboxMesh = soapboxInstance.item.soapboxMesh;
        if (soapboxMesh != null)
        {
            var soapboxOuter =
                Instantiate(soapboxMesh, soapbox.transform.position, soapbox.transform.rotation, soapbox.transform);
            
            var updatedPositionOfShittyNetworkSprings = GameObject.Find("springs");
            updatedPositionOfShittyNetworkSprings.transform.parent = soapboxOuter.transform;

            foreach (Transform p in soapboxOuter.transform)
            {
                p.gameObject.tag = "Part";

                var rb = p.gameObject.AddComponent<Rigidbody>();
                rb.isKinematic = true;
                rb.useGravity = false;

                var damage = p.gameObject.AddComponent<DamagePart>();
                damage.manager = damageCarScript;

                damageCarScript.parts.Add(p.gameObject);

                var alsoSkin = p.gameObject.GetComponent<Skinned>();
                if (alsoSkin != null)
                {
                    var part = Instantiate(deadRagdoll, p.transform.position, p.transform.rotation, p.transform);
                    p.gameObject.SetActive(false);
                    p.GetChild(0).gameObject.SetActive(true);
                    damage.deadRagdoll = true;
                    damage.part = part;
                }
                else
                {
                    damage.deadRagdoll = false;
                }

                wardrobe.soapboxItemsList.Add(p.gameObject);
            }
        }

        deadRagdollTop.localPosition = soapboxInstance.item.enableDeadBodyHeight;
        
        cc.verticalVelocityNum = cc.gravity.y / 50f;
        cc.maxAbsVelocity = -cc.verticalVelocityNum * 60f * 2f;
        cc.scaleFactor = cc.gravity.y / -25f;

        var maxMag = -cc.verticalVelocityNum * 200f;
        cc.rigidbody.maxAngularVelocity = maxMag;
    }

    public void SetupCharacter(CosmeticsV16 cosmetics)
    {
        var characterInstance = Instantiate(cosmetics.character);
        var selectedCharacter = characterInstance.item;
        
        character.sharedMesh = selectedCharacter.bodyMesh;
        character.sharedMaterial = selectedCharacter.bodyMaterial;

        ragdollCharacter.sharedMesh = selectedCharacter.ragdollMesh;
        ragdollCharacter.sharedMaterial = selectedCharacter.ragdollMaterial;

        var driverUpdates = cc.cd.GetComponentsInChildren<DriverUpdate>();
        foreach (var driverUpdate in driverUpdates)
        {
            if (driverUpdate.steer)
            {
                driverUpdate.transform.localPosition = selectedCharacter.leftHandPos;
                driverUpdate.transform.localEulerAngles = selectedCharacter.leftHandRot;
            }
            else
            {
                driverUpdate.transform.localPosition = selectedCharacter.rightHandPos;
                driverUpdate.transform.localEulerAngles = selectedCharacter.rightHandRot;
            }
        }
        
        leftArms[1].enabled = false;
        leftArms[2].enabled = false;
        rightArms[1].enabled = false;
        rightArms[2].enabled = false;
        leftLegs[1].enabled = false;
        rightLegs[1].enabled = false;

        fakeRagdoll.storePosition = selectedCharacter.leftHandPos;
        fakeRagdoll.storePositionRight = selectedCharacter.rightHandPos;
        fakeRagdoll.storePositionRagdoll = selectedCharacter.leftHandPosRagdoll;
        fakeRagdoll.storePositionRightRagdoll = selectedCharacter.rightHandPosRagdoll;
        fakeRagdoll.storeRotation = selectedCharacter.leftHandRot;
        fakeRagdoll.storeRotationRight = selectedCharacter.rightHandRot;

        var activeOnDisable = new List<SkinnedMeshRenderer>();
        var activeOnrUpdatePose = new List<SkinnedMeshRenderer>();

        foreach (var rendA in leftArms)
        {
            if (rendA.gameObject.activeSelf == true)
            {
                activeOnDisable.Add(rendA.GetComponent<SkinnedMeshRenderer>());
                activeOnrUpdatePose.Add(rendA.GetComponent<SkinnedMeshRenderer>());
            }

            rendA.gameObject.SetActive(false);
        }

        foreach (var rendB in rightArms)
        {
            if (rendB.gameObject.activeSelf == true)
            {
                activeOnDisable.Add(rendB.GetComponent<SkinnedMeshRenderer>());
                activeOnrUpdatePose.Add(rendB.GetComponent<SkinnedMeshRenderer>());
            }

            rendB.gameObject.SetActive(false);
        }

        foreach (var rendC in leftLegs)
        {
            if (rendC.gameObject.activeSelf == true)
            {
                activeOnDisable.Add(rendC.GetComponent<SkinnedMeshRenderer>());
                activeOnrUpdatePose.Add(rendC.GetComponent<SkinnedMeshRenderer>());
            }

            rendC.gameObject.SetActive(false);
        }

        foreach (var rendD in rightLegs)
        {
            if (rendD.gameObject.activeSelf == true)
            {
                activeOnDisable.Add(rendD.GetComponent<SkinnedMeshRenderer>());
                activeOnrUpdatePose.Add(rendD.GetComponent<SkinnedMeshRenderer>());
            }

            rendD.gameObject.SetActive(false);
        }

        activeOnDisable.Add(ragdollCharacter);
        activeOnrUpdatePose.Add(ragdollCharacter);

        fakeRagdoll.activeOnDisable = activeOnDisable;

        fakeRagdoll.activeOnDisable = activeOnDisable;
        fakeRagdoll.activeOnrUpdatePose = activeOnrUpdatePose;
    }

    public void SetupHorn(CosmeticsV16 cosmetics)
    {
        var hornInstance = Instantiate(cosmetics.horn);
        
        cc.theHorn = hornInstance.item.hornClipAction;
        cc.theHornSlide = hornInstance.item.slideHornClipAction;
    }

    public void DoCarSetupSingleplayer()
    {                
        WardrobeSheet cosmeticSheet = null;
        bool shouldUseLoadedWardrobe = PlayerManager.instance.useLoadedWardrobe;

        StatsWardrobe statsWardrobe = null;
        
        if (shouldUseLoadedWardrobe == false)
        {

            statsWardrobe = new StatsWardrobe(
                FileManager.GetFromLoadout("RGBA:Body").changeValue,
                FileManager.GetFromLoadout("RGBA:Head").changeValue,
                FileManager.GetFromLoadout("RGBA:Wheel").changeValue,
                FileManager.GetFromLoadout("RGBA:V1").changeValue,
                FileManager.GetFromLoadout("RGBA:V1 Secondary").changeValue,
                FileManager.GetFromLoadout("RGBA:V2").changeValue,
                FileManager.GetFromLoadout("RGBA:V2 Secondary").changeValue,
                FileManager.GetFromLoadout("RGBA:HR").changeValue);

            cosmeticSheet = new WardrobeSheet(
                FileManager.GetFromLoadout("CosmeticShop:soapbox").ident,
                FileManager.GetFromLoadout("CosmeticShop:paraglider").ident,
                FileManager.GetFromLoadout("CosmeticShop:scenery").ident,
                FileManager.GetFromLoadout("CosmeticShop:cococircle").ident,
                FileManager.GetFromLoadout("CosmeticShop:hat0").ident,
                FileManager.GetFromLoadout("CosmeticShop:hat1").ident,
                FileManager.GetFromLoadout("CosmeticShop:character").ident,
                FileManager.GetFromLoadout("CosmeticShop:horn").ident);
        }
        else
        {
            statsWardrobe = (StatsWardrobe)PlayerWardrobe.PlayerWardrobeInstance.SheetStats.Clone();
            cosmeticSheet = (WardrobeSheet)PlayerWardrobe.PlayerWardrobeInstance.SheetWardrobe.Clone();
        }
        
        if (cosmeticSheet == null)
        {
            Debug.LogError($"Cosmetic sheet is null.");
            return;
        }

        CosmeticsV16 cosmetics = null;

        string[] expectedCosmetics =
        {
            cosmeticSheet.bod,
            cosmeticSheet.hat1,
            cosmeticSheet.hat2,
            cosmeticSheet.paraglider,
            cosmeticSheet.character,
            cosmeticSheet.cococircle,
            cosmeticSheet.horn,
            cosmeticSheet.soapbox,
            cosmeticSheet.scenery
        };
        
        var shopAsset = FileManager.GetAsset("CosmeticShop");
        var shop = JsonConvert.DeserializeObject<CosmeticsV16>(shopAsset);

        foreach (var hasCosmetics in shop.soapboxes)
        {
            if (hasCosmetics.purchaseablePrefab != null)
            {
                FileManager.AddAsset("personalization:" + hasCosmetics.itemName, hasCosmetics.purchaseablePrefab.item);
            }
        }

        foreach (var hasCosmetics in shop.hats)
        {
            if (hasCosmetics.purchaseablePrefab != null)
            {
                FileManager.AddAsset("personalization:" + hasCosmetics.itemName, hasCosmetics.purchaseablePrefab.item);
            }
        }

        foreach (var hasCosmetics in shop.cocokiricircles)
        {
            if (hasCosmetics.purchaseablePrefab != null)
            {
                FileManager.AddAsset("personalization:" + hasCosmetics.itemName, hasCosmetics.purchaseablePrefab.item);
            }
        }

        foreach (var hasCosmetics in shop.paragliders)
        {
            if (hasCosmetics.purchaseablePrefab != null)
            {
                FileManager.AddAsset("personalization:" + hasCosmetics.itemName, hasCosmetics.purchaseablePrefab.item);
            }
        }

        foreach (var hasCosmetics in shop.scenery)
        {
            if (hasCosmetics.purchaseablePrefab != null)
            {
                FileManager.AddAsset("personalization:" + hasCosmetics.itemName, hasCosmetics.purchaseablePrefab.item);
            }
        }

        foreach (var cosmeticshasCosmetics in shop.characters)
        {
            if (cosmeticshasCosmetics.purchaseablePrefab != null)
            {
                FileManager.AddAsset("personalization:" + cosmeticshasCosmetics.itemName, cosmeticshasCosmetics.purchaseablePrefab.item);
            }
        }

        foreach (var hasCosmetics in shop.horns)
        {
            if (hasCosmetics.purchaseablePrefab != null)
            {
                FileManager.AddAsset("personalization:" + hasCosmetics.itemName, hasCosmetics.purchaseablePrefab.item);
            }
        }
        
        cosmetics = new CosmeticsV16();

        cosmetics.soapbox = wardrobe.GetSoapbox(cosmeticSheet.soapbox, true);
        cosmetics.character = wardrobe.GetCharacter(cosmeticSheet.character, true);
        cosmetics.paraglider = wardrobe.GetGlider(cosmeticSheet.paraglider, true);
        cosmetics.scenery = wardrobe.GetScenery(cosmeticSheet.scenery, true);
        cosmetics.cocokiricircles = wardrobe.GetCocoCircle(cosmeticSheet.cococircle, true);
        cosmetics.horn = wardrobe.GetHorn(cosmeticSheet.horn, true);
        cosmetics.hats = new[] { wardrobe.GetHat(cosmeticSheet.hat1, true), wardrobe.GetHat(cosmeticSheet.hat2, true) };

        if (displayErrorCosmetics == true)
        {
            if (cosmetics.soapbox.item == null || cosmetics.soapbox.item == wardrobe.defaultSoapbox.item)
            {
                noteParticle.transform.position += new Vector3(0.5f, 0.7f, 0f);
                noteParticle.Play();
                noteParticle.gameObject.SetActive(true);
            }
            else if (cosmetics.character.item == null || cosmetics.character.item == wardrobe.defaultCharacter.item)
            {
                noteParticle.transform.position += new Vector3(0.3f, 0f, 0.2f);
                noteParticle.Play();
                noteParticle.gameObject.SetActive(true);
            }
        }

        SetupSoapbox(cosmetics);
        SetupCharacter(cosmetics);
        SetupHorn(cosmetics);

        if (manager.cockpitMode)
            manager.state = 1;

        cameraSwitcher.SwitchTo(manager.state);
        
        theHat = wardrobe.SpawnHat(cosmetics.hats[0], hatParent);
        theGlasses = wardrobe.SpawnHat(cosmetics.hats[1], hatParent);

        Vector3 steerAngles = steeringModuleRight.transform.localEulerAngles;
        steerAngles.y = (float)-statsWardrobe.HR / 50f * 50f;
        steeringModuleRight.transform.localEulerAngles = steerAngles;

        steeringModuleRight.SetUpFace();
        steeringModuleLeft.SetUpFace();

        paraglider.SetupGlider(cosmetics);
        paraglider.fu.fadeTrail = false;
        paraglider.transform.parent = null;

        TextureTile.tintColor = new Color(statsWardrobe.R / 50f, statsWardrobe.G / 50f, statsWardrobe.B / 50f);
        
        FileManager.SetTransparency(statsWardrobe.A, leftArms[(int)DriverMesh.HANDS_FOREARM].sharedMaterial);
        FileManager.SetTransparency(statsWardrobe.A, rightArms[(int)DriverMesh.HANDS_FOREARM].sharedMaterial);
        FileManager.SetTransparency(statsWardrobe.A, leftLegs[(int)DriverMesh.LEGS_UPPER].sharedMaterial);
        FileManager.SetTransparency(statsWardrobe.A, rightLegs[(int)DriverMesh.LEGS_UPPER].sharedMaterial);
        FileManager.SetTransparency(statsWardrobe.A, ragdollCharacter.sharedMaterial);

        leftArms[(int)DriverMesh.HANDS_FOREARM].sharedMaterial.color =
            new Color(statsWardrobe.arml / 50f, statsWardrobe.argl / 50f, statsWardrobe.abgl / 50f);
        rightArms[(int)DriverMesh.HANDS_FOREARM].sharedMaterial.color =
            new Color(statsWardrobe.armr / 50f, statsWardrobe.argr / 50f, statsWardrobe.abgr / 50f);
        leftLegs[(int)DriverMesh.LEGS_UPPER].sharedMaterial.color =
            new Color(statsWardrobe.legl / 50f, statsWardrobe.lgl / 50f, statsWardrobe.blgl / 50f);
        rightLegs[(int)DriverMesh.LEGS_UPPER].sharedMaterial.color =
            new Color(statsWardrobe.legr / 50f, statsWardrobe.lgr / 50f, statsWardrobe.blgr / 50f);
        ragdollCharacter.sharedMaterial.color =
            new Color(statsWardrobe.H / 50f, statsWardrobe.S / 50f, statsWardrobe.L / 50f);

        fakeRagdoll.storedHues = new List<float>
        {
            statsWardrobe.arml, statsWardrobe.argl, statsWardrobe.abgl,
            statsWardrobe.armr, statsWardrobe.argr, statsWardrobe.abgr,
            statsWardrobe.legl, statsWardrobe.lgl, statsWardrobe.blgl,
            statsWardrobe.legr, statsWardrobe.lgr, statsWardrobe.blgr,
            statsWardrobe.H, statsWardrobe.S, statsWardrobe.L
        };

        fakeRagdoll.sb = cosmetics.soapbox;

        cc.cs.chassisCenter.localEulerAngles = new Vector3(0f - cc.characterTilt, 0f, 0f);
        cc.cs.currentFlag = 0;

        for (var i = 0; i < 4; i++)
        {
            var component = cc.groundCheckPoints[i].GetComponent<New_GroundDetect>();
            component.scaleFactor = cc.scaleFactor;
            component.car = cc.cs.gameObject;
            component.ny.SetActive(false);
        }

        GlobalLevel = LevelManager.Instance.GetAllLevels().FirstOrDefault(l => l.LevelUID == FileManager.lastLevelPlayed);
        if (LevelEditorPlus.IsInLevelEditorPlus())
        {
            LevelEvents.isInSinglePlayer = true;
            FileManager.GetSingleplayerLevel(FileManager.savingLevelSpot);
        }
        else if (GlobalLevel != null)
        {
            FileManager.GetSingleplayerLevel(GlobalLevel);
        }

        if (fakeRagdoll.ragdolled)
        {
            fakeRagdoll.SetPosture();
        }
        else
        {
            fakeRagdoll.SetPostureRagdoll();
        }

        flyingCameraScript.enabled = false;

        GameObject[] flyCameras = GameObject.FindGameObjectsWithTag("FlyCamera");
        foreach (var flyCamera in flyCameras)
        {
            if (flyCamera.transform.parent == cc.characterCam.transform.parent)
            {
                FlyingCameraData flyingCameraData = flyCamera.GetComponent<FlyingCameraData>();
                flyingCameraData.alternativeCam.SetActive(true);
            }
        }

        character.sharedMaterial.SetColor("_OutlineColor", ColorManager.instance.characterOutlineColor);
        character.sharedMaterial.SetFloat("_OutlineWidth", 0f);
        character.sharedMaterial.EnableKeyword("THICK");
        ragdollCharacter.sharedMaterial.SetColor("_OutlineColor", ColorManager.instance.characterOutlineColor);
        ragdollCharacter.sharedMaterial.SetFloat("_OutlineWidth", 0f);
        ragdollCharacter.sharedMaterial.EnableKeyword("THICK");
        soapbox.sharedMaterial.SetColor("_OutlineColor", ColorManager.instance.characterOutlineColor);
        soapbox.sharedMaterial.SetFloat("_OutlineWidth", 0f);
        soapbox.sharedMaterial.EnableKeyword("THICK");
        wheelRF.sharedMaterial.SetColor("_OutlineColor", ColorManager.instance.characterOutlineColor);
        wheelRF.sharedMaterial.SetFloat("_OutlineWidth", 0f);
        wheelRF.sharedMaterial.EnableKeyword("THICK");
        wheelRR.sharedMaterial.SetColor("_OutlineColor", ColorManager.instance.characterOutlineColor);
        wheelRR.sharedMaterial.SetFloat("_OutlineWidth", 0f);
        wheelRR.sharedMaterial.EnableKeyword("THICK");
        wheelLF.sharedMaterial.SetColor("_OutlineColor", ColorManager.instance.characterOutlineColor);
        wheelLF.sharedMaterial.SetFloat("_OutlineWidth", 0f);
        wheelLF.sharedMaterial.EnableKeyword("THICK");
        wheelLR.sharedMaterial.SetColor("_OutlineColor", ColorManager.instance.characterOutlineColor);
        wheelLR.sharedMaterial.SetFloat("_OutlineWidth", 0f);
        wheelLR.sharedMaterial.EnableKeyword("THICK");
        offroadWheelRF.sharedMaterial.SetColor("_OutlineColor", ColorManager.instance.characterOutlineColor);
        offroadWheelRF.sharedMaterial.SetFloat("_OutlineWidth", 0f);
        offroadWheelRF.sharedMaterial.EnableKeyword("THICK");
        offroadWheelRR.sharedMaterial.SetColor("_OutlineColor", ColorManager.instance.characterOutlineColor);
        offroadWheelRR.sharedMaterial.SetFloat("_OutlineWidth", 0f);
        offroadWheelRR.sharedMaterial.EnableKeyword("THICK");
        offroadWheelLF.sharedMaterial.SetColor("_OutlineColor", ColorManager.instance.characterOutlineColor);
        offroadWheelLF.sharedMaterial.SetFloat("_OutlineWidth", 0f);
        offroadWheelLF.sharedMaterial.EnableKeyword("THICK");
        offroadWheelLR.sharedMaterial.SetColor("_OutlineColor", ColorManager.instance.characterOutlineColor);
        offroadWheelLR.sharedMaterial.SetFloat("_OutlineWidth", 0f);
        offroadWheelLR.sharedMaterial.EnableKeyword("THICK");
        ThumbnailManager.instance.originalCharacterOutlineColor = ColorManager.instance.characterOutlineColor;
        ThumbnailManager.instance.originalSoapboxOutlineColor = ColorManager.instance.characterOutlineColor;

        SetGraphicsPlayer();
    }

    /// <summary>
    /// Turns on the player's own camera once the car is set up.
    /// </summary>
    public void SetGraphicsPlayer()
    {
        theCamera.enabled = true;
    }

    public void DoCarSetup(int playerNumz, Rect viewport)
    {
        
    }

    public void SetLayerRecursively(Transform obj, int layer)
    {
        obj.gameObject.layer = layer;
        foreach (Transform item in obj)
        {
            SetLayerRecursively(item, layer);
        }
    }
}
