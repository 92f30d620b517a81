/*
 * Swaps a gizmo's renderer between the material it had when captured and a hover material, and
 * scales the gizmo uniformly. RegetOriginal, which Awake runs, finds the Renderer if none is
 * assigned and records its current material as the one UnHover puts back.
 */
using UnityEngine;

public class LEV_SingleGizmo : MonoBehaviour {
    public Material original;
    public Material hover;
    public Renderer renderdude;
    public bool isHover;
    public bool disableMouseDetection;
    public void RegetOriginal() {
        if (renderdude == null) {
            // The mesh renderer component itself maybe?
            renderdude = transform.GetComponent<Renderer>();
        }
        original = renderdude.material;
    }

    public void Awake() {
        RegetOriginal();
    }

    public void UnHover() {
        renderdude.material = original;
    }
    public void Hover() {
        renderdude.material = hover;
    }

    public void ScaleGizmo(float distance) {
        transform.localScale = Vector3.one * distance;
    }

    public void EnableMesh(bool enable) {
        if (renderdude == null) {
            renderdude = transform.GetComponent<Renderer>();
        }
        renderdude.enabled = enable;
    }
}
