using UnityEngine;
using Rewired;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

/// <summary>
/// Runs unity lifecycle hooks only; neither hook has a body here.
/// </summary>
public class iPlusPlus : MonoBehaviour {
    [ManualHook]
    public void Start() {
    }

    // Update is called once per frame
    [ManualHook]
    public void Update() {
    }
}
