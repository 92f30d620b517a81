using UnityEngine;

/// <summary>
/// Sits on a play-mode prefab and points at the prefab shown for it in the editor.
/// </summary>
public class ObjectReference : MonoBehaviour
{
    public GameObject editorPrefab;
}
