/*
 * Holds glow state for a checkpoint-style block: its renderer, a collider for distance checks,
 * base and altered materials, an emission color, fade distances and change-tracking flags, with no
 * behavior here.
 */
using UnityEngine;

public class CheckpointGlowController : MonoBehaviour
{
    public bool isCheckpoint;

    public Renderer rend;

    public Collider triggerForDistanceCalculation;

    public Material baseMaterial;
    public Material alteredMaterial;

    public Color baseMaterialEmissionColor;

    public float playerDistanceStartFade;
    public float playerDistanceEndFade;

    public bool noBaseMaterialYet;
    public bool doWeNeedToChangeMaterial;
    public float prevOpacity;

    public bool gotGivenMaterial;

    public Material baseBaseMaterial;

    public bool checkPointTriggered;

    [Header("Optional Checkpoint Stuff")]
    public BlockTriggerFinishOrCheckpoint checkpointScript;
    public BlockTriggerKillZeepkist killScript;
}
