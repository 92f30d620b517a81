/*
 * At Start, finds the slider's handle RectTransform under "Handle Slide Area", looping while it is
 * null; Update does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class LEV_SliderHandleSize : MonoBehaviour {
    public RectTransform sliderKnob;
    public void Start() {
        while (sliderKnob == null) {
            sliderKnob = transform.Find("Handle Slide Area").Find("Handle").GetComponent<RectTransform>();
        }
    }
    
    
    public void Update() {
    }
}
