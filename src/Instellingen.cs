/*
 * Keeps the game settings in saves/config.ini under the persistent data path: it reads them at
 * launch, applies audio, display and post-processing values, and writes them back. Awake makes the
 * saves folder and starts WaitAwake, which a frame later loads the file, if there is one, and
 * applies it. ApplySettings always ends by saving, so every apply rewrites the file from the
 * current values. All reads and writes go through Settings, the PlayerManager's settings object
 * when one is assigned and GlobalSettings otherwise. The file is a list of entries read by
 * position: 0 to 5 display, 6 to 9 audio, 10 and 11 camera, 12 the preset, and 13 on the motion
 * blur, beta and effect flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System;

using UnityEngine.Rendering.PostProcessing;
using static SerializableClasses;
using System.Diagnostics;
using UnityEngine.SceneManagement;
using TMPro;
using FMODUnity;

//this script loads and applies the saved settings on game launch.
//and saves them whenever settings are applied

public class Instellingen : MonoBehaviour {
    /// <summary>
    /// The profile whose chromatic aberration the aberration methods switch; when it is null they
    /// do nothing.
    /// </summary>
    [SerializeField, Header("References")] public PostProcessProfile PostProfile;

    [SerializeField] public GameSettingsScriptableObject DefaultGameSettings;
    [SerializeField] public GameSettingsScriptableObject GlobalSettings;
    /// <summary>
    /// Receives the custom graphics settings when the saved preset is -1.
    /// </summary>
    [SerializeField] public BaseGameSettingsScriptableObject GraphicPresetCustom;

    [SerializeField] public int CurrentVersion = 0; //dont touch, used for backward compatibility


    public DirectoryInfo zeepkistFolder;
    public DirectoryInfo backup; //every time this computer launches the game successfully it creates a backup

    public PlayerManager PlayerManager;

    /// <summary>
    /// Checked on every access, so once PlayerManager is assigned, reads and writes move from
    /// GlobalSettings to the player's settings object.
    /// </summary>
    public GameSettingsScriptableObject Settings { [ManualHook] get { if (PlayerManager) { return PlayerManager.GameSettings; } else { return GlobalSettings; } } }

    [ManualHook]
    public void Awake() {
        // The settings file lives in the saves folder of the game's folder.
        zeepkistFolder = new DirectoryInfo(Application.persistentDataPath);
        // The writer and reader below assume this folder; creating it when it already exists
        // leaves it as it is.
        zeepkistFolder.CreateSubdirectory("saves");
        StartCoroutine(WaitAwake());
    }

    [ManualHook]
    public IEnumerator WaitAwake() {
        // A frame later the scene and the player manager, whose settings the file fills, are up.
        yield return null;

        // Without a saved file the settings asset's values stand until settings are first applied.
        if (File.Exists(Application.persistentDataPath + "/saves/config.ini")) {
            LoadWaarden();
            // True so the saved resolution takes effect; the save at the end of ApplySettings then
            // writes the file back in the layout SaveWaarden uses.
            ApplySettings(true);
        }
    }

    [ManualHook]
    public GameSettingsScriptableObject GetDefaultGameSettings() {
        SerializableData sayvalues = new SerializableData();
        List<SerializableData> list = new List<SerializableData>();
        // The same six display entries, in the same order, as the start of SaveWaarden, read from
        // the default asset into a new settings object.
        list.Add(new SerializableData(DefaultGameSettings.currentRes.width.ToString()));
        list.Add(new SerializableData(DefaultGameSettings.currentRes.height.ToString()));
        list.Add(new SerializableData(DefaultGameSettings.currentRes.refreshRate.ToString()));
        list.Add(new SerializableData(DefaultGameSettings.currentFSM.ToString()));
        list.Add(new SerializableData(DefaultGameSettings.currentVSync.ToString()));
        list.Add(new SerializableData(DefaultGameSettings.currentRef.ToString()));
        initSimple(out sayvalues, ref list);

        GameSettingsScriptableObject gsso = ScriptableObject.CreateInstance<GameSettingsScriptableObject>();
        gsso.loadeSettings(sayvalues);

        return gsso;
    }

    [ManualHook]
    public void SaveWaarden() {
        SerializableData wvalues;
        List<SerializableData> list = new List<SerializableData>();
        list.Add(new SerializableData(Settings.currentRes.width.ToString()));
        list.Add(new SerializableData(Settings.currentRes.height.ToString()));
        list.Add(new SerializableData(Settings.currentRes.refreshRate.ToString()));
        list.Add(new SerializableData(Settings.currentFSM.ToString()));
        list.Add(new SerializableData(Settings.currentVSync.ToString()));
        list.Add(new SerializableData(Settings.currentRef.ToString()));
        // Entries 6 to 13 are written as plain strings; LoadWaarden reads them by position, so
        // this order must match its indexes.
        list.Add(new SerializableData(Settings.masterSet.ToString()));
        list.Add(new SerializableData(Settings.SFXVol.ToString()));
        list.Add(new SerializableData(Settings.MUSVol.ToString()));
        list.Add(new SerializableData(Settings.tergVol.ToString()));
        list.Add(new SerializableData(Settings.FOV.ToString()));
        list.Add(new SerializableData(Settings.camEasing.ToString()));
        list.Add(new SerializableData(Settings.currentPreset.ToString()));
        list.Add(new SerializableData(Settings.motionBlurEnabled.ToString()));
        // Entry 14 carries the name graphicBeta, which LoadWaarden checks to tell this layout from
        // the older one.
        list.Add(new SerializableData(Settings.graphicBeta) { name="graphicBeta" }.rIWSdata);
        // The eleven effect flags, entries 15 to 25, are written only when beta graphics are on;
        // otherwise the file ends at 15 entries.
        if (Settings.graphicBeta) {
            list.Add(new SerializableData(Settings.ambientOcclusion) { name = "ambientOcclusion" }.rIWSdata);
            list.Add(new SerializableData(Settings.bloom) { name = "bloom" }.rIWSdata);
            list.Add(new SerializableData(Settings.chromaticAberration) { name = "chromaticAberration" }.rIWSdata);
            list.Add(new SerializableData(Settings.colorGrading) { name = "colorGrading" }.rIWSdata);
            list.Add(new SerializableData(Settings.depthOfField) { name = "depthOfField" }.rIWSdata);
            list.Add(new SerializableData(Settings.grain) { name = "grain" }.rIWSdata);
            list.Add(new SerializableData(Settings.motionBlur) { name = "motionBlur" }.rIWSdata);
            list.Add(new SerializableData(Settings.screenSpaceReflections) { name = "screenSpaceReflections" }.rIWSdata);
            list.Add(new SerializableData(Settings.vignette) { name = "vignette" }.rIWSdata);
            list.Add(new SerializableData(Settings.volumetricFog) { name = "volumetricFog" }.rIWSdata);
            list.Add(new SerializableData(Settings.volumtericRays) { name = "volumtericRays" }.rIWSdata);
        }

        initSimple(out wvalues, ref list);

        // File.CreateText replaces any existing file, and disposing the writer flushes and closes
        // it.
        using (StreamWriter stream = File.CreateText(Application.persistentDataPath + "/saves/config.ini")) {
            string json;
            json = wvalues.Serialize();
            stream.Write(json);
        }
    }

    [ManualHook]
    public void LoadWaarden() {
        // The true argument lets the reader detect the encoding from a byte order mark.
        StreamReader streamReader = new StreamReader(Application.persistentDataPath + "/saves/config.ini", true);
        SerializableData wvalues = new SerializableData();
        string json = streamReader.ReadToEnd();
        wvalues = SerializableData.Deserialize(json);

        GameSettingsScriptableObject gso = wvalues.loadFirstGraphicSettings();

        // A result replaces the player's whole settings object, or, without a PlayerManager, has
        // only its four display fields copied into GlobalSettings.
        if (gso != null) {
            if (PlayerManager) {
                PlayerManager.GameSettings = gso;
            } else {
                Settings.currentRes = gso.currentRes;
                Settings.currentFSM = gso.currentFSM;
                Settings.currentVSync = gso.currentVSync;
                Settings.currentRef = gso.currentRef;
            }
        }

        // A missing entry or wrong type among entries 6 to 9 ends here: the error is logged, the
        // error sound plays and later values stay as they were, while those already assigned are
        // kept; for example a failure at 8 keeps the new master and SFX values but loads no music
        // volume, FOV or preset.
        try {
            Settings.masterSet = (bool)wvalues.stats[6].FindVal;
            Settings.SFXVol = (float)wvalues.stats[7].FindVal;
            // Volumes go to the audio buses as they are read, before ApplySettings runs.
            AudioConstants.instance.SFXVolume.setValue(Settings.SFXVol);
            Settings.MUSVol = (float)wvalues.stats[8].FindVal;
            AudioConstants.instance.MusicVolume.setValue(Settings.MUSVol);
            Settings.tergVol = (float)wvalues.stats[9].FindVal;

            // A failure from FOV through the effect flags is swallowed here, so the preset below
            // is still read.
            try {
                Settings.FOV = (float)wvalues.stats[10].FindVal;
                Settings.camEasing = (float)wvalues.stats[11].FindVal;
                // The named beta flag at 14 marks the newer layout, where the motion blur and beta
                // flags at 13 and 14 push the effect flags to 15 through 25. Older files hold the
                // effect flags at 13 through 23.
                if (wvalues.stats.Count >= 15 && wvalues.stats[14].name == "graphicBeta") {
                    //load data (post 4.6.2023)
                    Settings.motionBlurEnabled = (bool)wvalues.stats[13].FindVal;
                    Settings.graphicBeta = (bool)wvalues.stats[14].FindVal;

                    // With beta graphics off the file has only 15 entries, so this read throws and
                    // the effect flags keep their current values.
                    Settings.ambientOcclusion = (bool)wvalues.stats[15].FindVal;
                    Settings.bloom = (bool)wvalues.stats[16].FindVal;
                    Settings.chromaticAberration = (bool)wvalues.stats[17].FindVal;
                    Settings.colorGrading = (bool)wvalues.stats[18].FindVal;
                    Settings.depthOfField = (bool)wvalues.stats[19].FindVal;
                    Settings.grain = (bool)wvalues.stats[20].FindVal;
                    Settings.motionBlur = (bool)wvalues.stats[21].FindVal;
                    Settings.screenSpaceReflections = (bool)wvalues.stats[22].FindVal;
                    Settings.vignette = (bool)wvalues.stats[23].FindVal;
                    Settings.volumetricFog = (bool)wvalues.stats[24].FindVal;
                    Settings.volumtericRays = (bool)wvalues.stats[25].FindVal;
                } else {
                    Settings.ambientOcclusion = (bool)wvalues.stats[13].FindVal;
                    Settings.bloom = (bool)wvalues.stats[14].FindVal;
                    Settings.chromaticAberration = (bool)wvalues.stats[15].FindVal;
                    Settings.colorGrading = (bool)wvalues.stats[16].FindVal;
                    Settings.depthOfField = (bool)wvalues.stats[17].FindVal;
                    Settings.grain = (bool)wvalues.stats[18].FindVal;
                    Settings.motionBlur = (bool)wvalues.stats[19].FindVal;
                    Settings.screenSpaceReflections = (bool)wvalues.stats[20].FindVal;
                    Settings.vignette = (bool)wvalues.stats[21].FindVal;
                    Settings.volumetricFog = (bool)wvalues.stats[22].FindVal;
                    Settings.volumtericRays = (bool)wvalues.stats[23].FindVal;
                }
            } catch { }

            try
            {
                Settings.currentPreset = (int)wvalues.stats[12].FindVal;

                // A preset of -1 means custom; its graphics come from the file through
                // loadFirstGraphicSettings(12), and a failure there leaves the custom preset as it
                // was.
                if (Settings.currentPreset ==-1)
                {
                    //load the custom settings
                    try
                    {
                        GameSettingsScriptableObject gsw = wvalues.loadFirstGraphicSettings(12);

                        if (gsw != null)
                        {
                            GraphicPresetCustom.graphicsSettings = gsw.graphicsSettings;
                            Settings.loadCustomPreset = -1;
                        }
                    } catch {
                    }
                }
            } catch {
                
            }
        } catch (Exception e) {
            UnityEngine.Debug.LogError("Something went really loade-rong, default was used instead. Details:" + e);

            SoundPlayer.instance.PlayError();
        }

        // Reached after every caught failure, since the reads after the display settings sit in
        // try blocks.
        streamReader.Close();
    }

    [ManualHook]
    public void ApplySettings(bool resolutionChanged) {
        // Apply audio, other and graphics values first, then save, so the file records what was
        // applied.
        ApplyAudioSettings();
        ApplyOtherSettings();
        ApplyGraphicsSettings(resolutionChanged);
        SaveWaarden();
    }

    [ManualHook]
    public void ApplyAudioSettings() {
        // The master toggle mutes the master bus; the volumes go to their own buses.
        RuntimeManager.GetBus("bus:/").setMute(!Settings.masterSet);
        AudioConstants.instance.SFXVolume.setValue(Settings.SFXVol);
        AudioConstants.instance.MusicVolume.setValue(Settings.MUSVol);
    }

    [ManualHook]
    public void ApplyOtherSettings() //FOV, Terminal Volume, etc
        {

        if (SceneManager.GetActiveScene().name == Loader.Scene.Main_Menu.ToString()) { return; }
    }

    [ManualHook]
    public void TemporarilyDisableAbberation() {
        if (PostProfile == null) return;

        // A profile without a chromatic aberration effect is left as it is.
        if (PostProfile.TryGetSettings(out ChromaticAberration aberration)) {
            // Switched off whatever the setting is; EnableAbberationAgain sets it back to the
            // player's choice.
            aberration.active = false;
        }
    }

    [ManualHook]
    public void EnableAbberationAgain() {
        if (PostProfile == null) return;

        if (PostProfile.TryGetSettings(out ChromaticAberration aberration)) {
            aberration.active = Settings.chromaticAberration;
        }
    }

    [ManualHook]
    public void ApplyGraphicsSettings(bool resolutionChanged) {
        if (resolutionChanged) {
            // The stored mode is cast to Unity's FullScreenMode, so 3, for example, means
            // windowed.
            Screen.SetResolution(Settings.currentRes.width, Settings.currentRes.height, (FullScreenMode)Settings.currentFSM, Settings.currentRes.refreshRate);
        }
        // Applied on every call, unlike the resolution: 0 turns vertical sync off, 1 waits for
        // every blank, and 2 waits for every second one.
        QualitySettings.vSyncCount = Settings.currentVSync;

        if (PostProfile != null) {
            // Restores aberration to the saved setting, undoing TemporarilyDisableAbberation.
            EnableAbberationAgain();
        }
    }
}
