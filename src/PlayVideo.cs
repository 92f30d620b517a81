using UnityEngine;
using UnityEngine.Video;

/// <summary>
/// Plays the intro video once animating is set.
/// </summary>
public class PlayVideo : MonoBehaviour
{
    public VideoPlayer video;
    public bool animating;

    public void Update()
    {
        if (animating && !video.isPlaying)
        {
            video.Play();
            animating = false;
        }
    }
}
