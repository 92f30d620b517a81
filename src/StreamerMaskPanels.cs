/*
 * A masking image that is shown while streamer mode is on and copyImageActiveSelf is active in the
 * hierarchy, and hidden otherwise, rechecked every frame.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class StreamerMaskPanels : MonoBehaviour {
    public Image theImage;
    public GameObject copyImageActiveSelf;

    public void Awake() {
        this.theImage = base.GetComponent<Image>();
    }
    
    public void Update() {
        if (StreamerModeUI.IsStreaming) {
            if (this.theImage != null) {
                // activeInHierarchy is false when the object or any of its parents is inactive;
                // copyImageActiveSelf must be assigned for this check.
                if (!this.copyImageActiveSelf.activeInHierarchy) {
                    this.theImage.enabled = false;
                }
                else {
                    this.theImage.enabled = true;
                }
            }
        }
        else if (this.theImage != null) {
            this.theImage.enabled = false;
        }
    }
}
