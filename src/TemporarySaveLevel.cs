/*
 * Writes the blocks in allObjects as JSON to a file named "TemporaryLevel" in
 * Application.persistentDataPath, along with the current skybox index from the object tagged
 * "SkyboxManager". Each block gets the same fields SaveLoadPanel writes. Here, though, each block
 * is its own top-level entry ("BlockData_0", "BlockData_1" and so on) rather than part of one
 * BlockData array, and no SkyboxName is written.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using Leguar.TotalJSON;

public class TemporarySaveLevel : MonoBehaviour {

    public Button saveButton;
    public List<BlockProperties> allObjects;

    // Use this for initialization
    void Start () {

    }

    public void SaveLevel()
    {
        // The tagged skybox object is looked up on every save, so one must exist in the scene.
        int newCurrentYeet = (GameObject.FindGameObjectWithTag("SkyboxManager").GetComponent<SkyboxManager>().currentSkybox);
        JSON myJsonLevel = new JSON();
        myJsonLevel.Add("SkyboxNumber", newCurrentYeet);

        for (int p = 0; p < allObjects.Count; p++)
        {
            // Keys are numbered by list position. For example, three blocks give BlockData_0 to
            // BlockData_2 next to SkyboxNumber.
            myJsonLevel.Add("BlockData_" + p, new JSON());
            myJsonLevel.GetJSON("BlockData_" + p).Add("PrefabName", allObjects[p].prefabName);
            myJsonLevel.GetJSON("BlockData_" + p).Add("Collidable", allObjects[p].collidable);
            // A block without an override material is saved with the paint name "PAINT_Metal", as
            // in SaveLoadPanel.
            if (allObjects[p].overrideBlockMaterial != null)
            {
                myJsonLevel.GetJSON("BlockData_" + p).Add("Paint", allObjects[p].overrideBlockMaterial.name);
            }
            else
            {
                myJsonLevel.GetJSON("BlockData_" + p).Add("Paint", "PAINT_Metal");
            }

            // As in SaveLoadPanel, position and rotation are in world space and scale is local.
            myJsonLevel.GetJSON("BlockData_" + p).Add("PositionX", allObjects[p].transform.position.x);
            myJsonLevel.GetJSON("BlockData_" + p).Add("PositionY", allObjects[p].transform.position.y);
            myJsonLevel.GetJSON("BlockData_" + p).Add("PositionZ", allObjects[p].transform.position.z);
            myJsonLevel.GetJSON("BlockData_" + p).Add("RotationX", allObjects[p].transform.eulerAngles.x);
            myJsonLevel.GetJSON("BlockData_" + p).Add("RotationY", allObjects[p].transform.eulerAngles.y);
            myJsonLevel.GetJSON("BlockData_" + p).Add("RotationZ", allObjects[p].transform.eulerAngles.z);
            myJsonLevel.GetJSON("BlockData_" + p).Add("ScaleX", allObjects[p].transform.localScale.x);
            myJsonLevel.GetJSON("BlockData_" + p).Add("ScaleY", allObjects[p].transform.localScale.y);
            myJsonLevel.GetJSON("BlockData_" + p).Add("ScaleZ", allObjects[p].transform.localScale.z);
            myJsonLevel.GetJSON("BlockData_" + p).Add("GraspSize", allObjects[p].graspSize);
            myJsonLevel.GetJSON("BlockData_" + p).Add("Magnetic", allObjects[p].isMagnetic);
            myJsonLevel.GetJSON("BlockData_" + p).Add("Layer", allObjects[p].gameObject.layer);
            myJsonLevel.GetJSON("BlockData_" + p).Add("Tag", allObjects[p].tag);
            myJsonLevel.GetJSON("BlockData_" + p).Add("BounceHeight", allObjects[p].bounceHeight);
            myJsonLevel.GetJSON("BlockData_" + p).Add("CheckpointForced", allObjects[p].checkpointForced);
            myJsonLevel.GetJSON("BlockData_" + p).Add("EnableClouds", allObjects[p].enableCloudz);
            myJsonLevel.GetJSON("BlockData_" + p).Add("Friction", allObjects[p].friction);
            myJsonLevel.GetJSON("BlockData_" + p).Add("GantryCheck", allObjects[p].gantryCheck);
            myJsonLevel.GetJSON("BlockData_" + p).Add("OffsetTime", allObjects[p].offsetTime);
            myJsonLevel.GetJSON("BlockData_" + p).Add("SignMessage", allObjects[p].signMessage);
            myJsonLevel.GetJSON("BlockData_" + p).Add("SignLocalizationID", allObjects[p].signLocalizationID);
            myJsonLevel.GetJSON("BlockData_" + p).Add("SignSize", allObjects[p].signSize);
        }

        // The file has no extension and uses the same name TemporaryLoadLevel asks for. Each save
        // replaces the previous one.
        if (File.Exists((Application.persistentDataPath + "/" + "TemporaryLevel")))
        {
            File.Delete(Application.persistentDataPath + "/" + "TemporaryLevel");
        }
        File.WriteAllText(Application.persistentDataPath + "/" + "TemporaryLevel", myJsonLevel.CreateString());
    }
}
