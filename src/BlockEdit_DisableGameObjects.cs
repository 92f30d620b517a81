using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

//This script is attached to a boat in the editor, it allows you to tell the default boat 
//important information, and it conveys infomation to the default boat
//from a UI perspective

//When you click a button or move a slider, it will grab the new values from the Lev_central
//then put them in the proper variables, then it will change the boat accordingly
//it also saves them to the blockproperties object in the main boat object, which actually persists (just for this boost object)
public class BlockEdit_DisableGameObjects : BlockEdit
{
    //put all the objects you want to disable here
    public List<GameObject> editorObjects = new List<GameObject>();
    /// <summary>
    /// These objects apply while playing, and the editor objects apply in the editor.
    /// </summary>
    public List<GameObject> playerObjects = new List<GameObject>();

    /// <summary>
    /// When set, the script reacts only during play and not in the editor.
    /// </summary>
    public bool onlyListenInGame;

    [ManualHook]
    public override void LoadProperties() {
        // In the editor the editor objects show and the player objects don't; in the game the other way round.
        bool inEditor = BlockProperties.EditorIsEditor(central);
        if (onlyListenInGame && inEditor) {
            return;
        }
        foreach (GameObject editorObject in editorObjects) {
            editorObject.SetActive(inEditor);
        }
        foreach (GameObject playerObject in playerObjects) {
            playerObject.SetActive(!inEditor);
        }
    }
}
