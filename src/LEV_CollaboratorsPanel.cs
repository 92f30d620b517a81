/*
 * Keeps a level's author, collaborator list and optional override name, mirrors them in three
 * input fields and shows the combined name in a preview text. Finishing an edit in any field calls
 * Changed, which copies the field texts into the stored names. The first Changed call, from an
 * edit or from OnEnable, first runs LoadAuthorData with fixed values, which writes the fields and
 * the preview. PushNamesToInputFields raises blockChange while it writes the fields. OnDisable
 * stores GetFullName's result as the level's author.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;
using TMPro;
using System.Runtime.CompilerServices;

public class LEV_CollaboratorsPanel : MonoBehaviour
{
    public LEV_LevelEditorCentral central;
    public string author;
    public string collaborators;
    public string overrideName;

    public TextMeshProUGUI previewOutput;
    public TMP_InputField authorInput;
    public TMP_InputField collaboratorsInput;
    public TMP_InputField overrideInput;
    /// <summary>
    /// One delegate is shared by all three fields, so an edit to any of them takes the same path.
    /// </summary>
    public UnityEngine.Events.UnityAction<string> changedName;

    public bool alreadyLoaded = false;
    public bool blockChange = false;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Awake()
    {
        changedName = new UnityEngine.Events.UnityAction<string>(Changed);
        authorInput.onEndEdit.AddListener(changedName);
        collaboratorsInput.onEndEdit.AddListener(changedName);
        overrideInput.onEndEdit.AddListener(changedName);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Changed(string dontUseThisAsInput)
    {
        // Set only while PushNamesToInputFields writes the fields, so a call made during that
        // write leaves the stored names alone.
        if(blockChange) { return; }
        if(alreadyLoaded == false)
        {
            // After this load the fields hold the fixed values, so the copy below reads those back
            // on the first call.
            LoadAuthorData("LevelAuthor", "", "");
            alreadyLoaded = true;
        }

        author = authorInput.text;
        collaborators = collaboratorsInput.text;
        overrideName = overrideInput.text;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LoadAuthorData(string _author, string _collabs, string _overrideName)
    {
        author = _author;
        collaborators = _collabs;
        overrideName = _overrideName;
        PushNamesToInputFields();

        string fullName = "";

        // Example: author "A", collaborators "B", no override gives "A with B"; an override "X"
        // gives just "X".
        if (overrideName == "")
        {
            fullName = author;
            if (collaborators != "")
            {
                fullName += " with " + collaborators;
            }
        }
        else
        {
            fullName = overrideName;
        }

        previewOutput.text = fullName;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PushNamesToInputFields()
    {
        // Flag comes back down before returning, so Changed is blocked only during these three
        // writes.
        blockChange = true;
        authorInput.text = author;
        collaboratorsInput.text = collaborators;
        overrideInput.text = overrideName;
        blockChange = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetFullName()
    {
        string fullName = "";

        // Before any load, a fixed text is returned in place of the stored names.
        if(alreadyLoaded == false)
        {
            fullName = "mUCH mAPPING";
        }
        else 
        {
            if(overrideName == "")
            {
                fullName = author;
                if(collaborators != "")
                {
                    fullName += " with " + collaborators;
                }
            }
            else
            {
                fullName = overrideName;
            }
        }

        return fullName;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LockInput()
    {
        // Read-only fields cannot be edited, so no edit can reach Changed.
        authorInput.readOnly = true;
        collaboratorsInput.readOnly = true;
        overrideInput.readOnly = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UnlockInput()
    {
        authorInput.readOnly = false;
        collaboratorsInput.readOnly = false;
        overrideInput.readOnly = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDisable()
    {
        // Closing the panel gives the level being edited its author line.
        DataContainer.level.settings.author = GetFullName();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnEnable()
    {
        // The argument is ignored; this runs the first-load step when the panel opens.
        Changed("don't");
    }
}
