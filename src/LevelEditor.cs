/*
 * Holds editor-wide state for one scene, with Awake publishing the instance through the static
 * Instance field. Each frame Update rewrites the Escape key state, while the blocked edit objects
 * are destroyed and forgotten together on request, and road paints are fetched by their index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The dynamic-block editor: its pool parent, road paints, tire-mark mode and the Escape key
/// state, with the central hub it works for.
/// </summary>
public class LevelEditor : MonoBehaviour
{
    [Serializable]
    public class KeyDown
    {
        public bool isDown;
    }

    [Serializable]
    public class Knob
    {
        public KeyDown down = new KeyDown();
    }

    public static LevelEditor Instance;

    public static bool codeEditorOpen;

    public static RacingHandler.EditType CameFromEditor;

    public LEV_LevelEditorCentral Central;

    public GameObject pooler;

    public RigidParent rigidParentRoadFlatVisuals;

    public List<RoadData> roadData = new List<RoadData>();

    public List<GameObject> blockedEdits = new List<GameObject>();

    public bool tireMarkPaintJob;

    public Knob ESCAPE_knob = new Knob();

    public void Awake()
    {
        Instance = this;
    }

    public void Update()
    {
        // GetKeyDown makes isDown true only in the frame Escape goes down; it is overwritten every
        // frame.
        ESCAPE_knob.down.isDown = Input.GetKeyDown(KeyCode.Escape);
    }

    public void KillAllBlockedEdits()
    {
        foreach (GameObject blockedEdit in blockedEdits)
        {
            // Objects already destroyed compare equal to null in Unity, so they are skipped; the
            // list is emptied regardless.
            if (blockedEdit != null)
            {
                Destroy(blockedEdit);
            }
        }
        blockedEdits.Clear();
    }

    public void UpdateTireMarkMode(bool TireMarkPaintJob)
    {
        tireMarkPaintJob = TireMarkPaintJob;
    }

    public RoadData GetRoadDataByID(int id)
    {
        // The id is a plain list index; one outside roadData throws ArgumentOutOfRangeException.
        return roadData[id];
    }
}
