using UnityEngine;

/// <summary>
/// Holds the marker that most recently updated it. Every marker writes itself here each frame while
/// near or far.
/// </summary>
public class AvonturenDingCanvas : MonoBehaviour
{

    public AvonturenDing ding;

    public void Start() {}

    /// <summary>
    /// Accept released near the marker's level enters it, when it may be entered: the level becomes
    /// the adventure's selected level and the race's level takes its lines, the figure's place is
    /// kept for the way back, and the map starts the run.
    /// </summary>
    public void Update()
    {
        if (ding == null || !ding.isCloseEnoughForInteraction || !ding.allowInteraction || ding.startedThisLevel || !ding.koning.MenuAccept.buttonUp)
        {
            return;
        }
        PlayerManager manager = PlayerManager.Instance;
        manager.adventureSelectedLevel = ding.theLevel;
        ding.GlobalLevel.Copy(ding.theLevel);
        ding.GlobalLevel.UseAvonturenLevel = true;
        manager.avonturenKaartPosition = ding.koning.poppetje.sphereRb.position;
        ding.startedThisLevel = true;
        ding.koning.startOff = true;
        ding.koning.StartGame();
    }
}
