/*
 * Hides the attached image while streamer mode is on and shows it when streamer mode is off,
 * rechecking every frame and overriding any other change to the image's enabled state.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class StreamerDisableImage : MonoBehaviour {
    public Image theImage;

    public void Awake() {
        // RequireComponent makes sure an Image is on the object when it is added in the editor.
        this.theImage = base.GetComponent<Image>();
    }
    
    public void Update() {
        if (StreamerModeUI.IsStreaming) {
            if (this.theImage != null) {
                this.theImage.enabled = false;
                return;
            }
        }
        else if (this.theImage != null) {
            this.theImage.enabled = true;
        }
    }
}
