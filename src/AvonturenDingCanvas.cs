using UnityEngine;

/// <summary>
/// Holds the marker that most recently updated it. Every marker writes itself here each frame while
/// near or far.
/// </summary>
public class AvonturenDingCanvas : MonoBehaviour
{

    public AvonturenDing ding;

    public void Start() {}

    public void Update() {}
}
