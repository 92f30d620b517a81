/*
 * Declares only inspector-set references: a camera, three SetupModelCar podium slots with
 * TextMeshPro labels, a falling-car prefab, a drop list, and timer values. No methods act on them.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class OnlineResultsPodium : MonoBehaviour
{
	public PlayerManager manager;
	public CosmeticWardrobe wardrobe;
	[Header("Components")]
	public Camera theCamera;
	public GameObject localPodium;
	public SetupModelCar winner1;
	public SetupModelCar winner2;
	public SetupModelCar winner3;
	public TextMeshPro wintext1;
	public TextMeshPro wintext2;
	public TextMeshPro wintext3;
	public Transform dropGuysHere;
	[Header("Prefabs")]
	public SetupModelCar fallingCarPrefab;
	public List<SetupModelCar> dropTheseGuys;
	public bool dropLosers;
	public float timer;
	public float ticker;
}
