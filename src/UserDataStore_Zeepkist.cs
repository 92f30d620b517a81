/*
 * Saves and reloads Rewired input settings. Controller maps and joystick calibrations go to files
 * whose names start with saveFolder, and input behaviors go to PlayerPrefs as JSON. Rewired's Save
 * and Load entry points forward to the *Now methods, which walk players and controllers and end in
 * SaveControllerMap, LoadControllerMap and the calibration file methods. Next to each map file it
 * records the action ids that existed at save time, so LoadControllerMap can give later-added
 * actions their default bindings. The load methods return how many items they applied, and return
 * 0 outside play mode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Rewired;
using Rewired.Data;
using UnityEngine;

public class UserDataStore_Zeepkist : UserDataStore
{
    [System.NonSerialized]
    public List<int> __allActionIds = null;
    [System.NonSerialized]
    public string __allActionIdsString = null;

    /// <summary>
    /// Used as a raw prefix: file names append "_ControllerMap_..." or
    /// "_JoystickCalibrationMap_..." directly, with no separator added.
    /// </summary>
    public string saveFolder;

    public List<int> allActionIds
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if (this.__allActionIds != null)
            {
                return this.__allActionIds;
            }
            // Built once from ReInput.mapping.Actions; later reads return this same list.
            this.__allActionIds = Enumerable.ToList<int>(from r in ReInput.mapping.Actions
                                                         select r.id);
            return this.__allActionIds;
        }
    }
    public string allActionIdsString
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if (!string.IsNullOrEmpty(this.__allActionIdsString))
            {
                return this.__allActionIdsString;
            }
            // The comma-joined form written to each .ids.txt file, for example "0,1,5" for actions
            // 0, 1 and 5; GetControllerMapKnownActionIds splits it back.
            this.__allActionIdsString = string.Join(",", Enumerable.ToArray<string>(from r in this.allActionIds
                                                                                    select r.ToString()));
            return this.__allActionIdsString;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Save()
    {
        // Save and Load cover all players; the narrower overrides below go through the matching
        // *Now methods.
        SaveAll();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SaveControllerData(int playerId, ControllerType controllerType, int controllerId)
    {
        SaveControllerDataNow(playerId, controllerType, controllerId);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SaveControllerData(ControllerType controllerType, int controllerId)
    {
        SaveControllerDataNow(controllerType, controllerId);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SavePlayerData(int playerId)
    {
        SavePlayerDataNow(playerId);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SaveInputBehavior(int playerId, int behaviorId)
    {
        // A behavior that Rewired does not have for this player is skipped without writing
        // anything.
        InputBehavior inputBehavior = ReInput.mapping.GetInputBehavior(playerId, behaviorId);
        if (inputBehavior == null)
        {
            return;
        }
        // Stored under the key "InputBehavior_<playerId>_<behaviorId>"; SavePlayerDataNow follows
        // up with PlayerPrefs.Save.
        PlayerPrefs.SetString("InputBehavior_" + playerId.ToString() + "_" + behaviorId.ToString(), inputBehavior.ToJsonString());
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Load()
    {
        LoadAll();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void LoadControllerData(int playerId, ControllerType controllerType, int controllerId)
    {
        this.LoadControllerDataNow(playerId, controllerType, controllerId);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void LoadControllerData(ControllerType controllerType, int controllerId)
    {
        this.LoadControllerDataNow(controllerType, controllerId);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void LoadPlayerData(int playerId)
    {
        this.LoadPlayerDataNow(playerId);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void LoadInputBehavior(int playerId, int behaviorId)
    {
        InputBehavior inputBehavior = ReInput.mapping.GetInputBehavior(playerId, behaviorId);
        if (inputBehavior == null)
        {
            return;
        }
        // A missing key returns an empty string, so a behavior that was never saved keeps its
        // defaults.
        string json = PlayerPrefs.GetString("InputBehavior_" + playerId.ToString() + "_" + behaviorId.ToString());
        if (string.IsNullOrEmpty(json))
        {
            return;
        }
        inputBehavior.ImportJsonString(json);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInitialize()
    {
        // Loads everything as soon as Rewired initializes the store.
        this.Load();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnControllerConnected(ControllerStatusChangedEventArgs args)
    {
        // A newly connected controller gets its saved calibration and maps for every player.
        LoadControllerData(args.controllerType, args.controllerId);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnControllerPreDisconnect(ControllerStatusChangedEventArgs args)
    {
        // Saving here, while the controller is still connected, lets SaveControllerMap find it
        // through GetController; that method writes nothing when GetController returns null.
        SaveControllerData(args.controllerType, args.controllerId);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnControllerDisconnected(ControllerStatusChangedEventArgs args)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SaveControllerMap(int playerId, ControllerMap controllerMap)
    {
        if (controllerMap == null)
        {
            // A null map throws, naming "player" as the parameter.
            throw new System.ArgumentNullException("player");
        }
        Controller controller = ReInput.controllers.GetController(controllerMap.controllerType, controllerMap.controllerId);
        if (controller == null)
        {
            return;
        }
        // Map files are keyed by hardware type guid and hardware identifier, not by device
        // instance, so two pads of the same model share one file per category and layout.
        string controllerMapFilename = this.GetControllerMapFilename(controller.identifier, controllerMap.categoryId, controllerMap.layoutId);
        if (string.IsNullOrEmpty(controllerMapFilename))
        {
            return;
        }
        // The .xml file receives the map's JSON, and the ids file beside it records the current
        // action set for later merging.
        File.WriteAllText(controllerMapFilename, controllerMap.ToJsonString());
        File.WriteAllText(this.GetControllerMapKnownActionIdsFilename(controller.identifier, controllerMap.categoryId, controllerMap.layoutId), this.allActionIdsString);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override ControllerMap LoadControllerMap(int playerId, ControllerIdentifier controllerIdentifier, int categoryId, int layoutId)
    {
        // A missing or empty file yields null, which LoadControllerMaps treats as a reason to keep
        // the current map.
        string controllerMapJson = this.GetControllerMapJson(controllerIdentifier, categoryId, layoutId);
        if (string.IsNullOrEmpty(controllerMapJson))
        {
            return null;
        }
        // The controller type from the identifier decides which map class the JSON is parsed into.
        ControllerMap controllerMap = ControllerMap.CreateFromJson(controllerIdentifier.controllerType, controllerMapJson);
        if (controllerMap == null)
        {
            return null;
        }
        // Actions added since the save get their default bindings merged in before the map is
        // returned.
        this.AddDefaultMappingsForNewActions(controllerIdentifier, controllerMap, this.GetControllerMapKnownActionIds(controllerIdentifier, categoryId, layoutId));
        return controllerMap;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int LoadAll()
    {
        if (!Application.isPlaying)
        {
            return 0;
        }
        int loaded = 0;
        // Sums the maps loaded for each player, then adds the calibrations loaded for every
        // connected joystick.
        IList<Player> allPlayers = ReInput.players.AllPlayers;
        for (int i = 0; i < allPlayers.Count; i++)
        {
            loaded += this.LoadPlayerDataNow(allPlayers[i]);
        }
        loaded += this.LoadAllJoystickCalibrationData();
        return loaded;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int LoadPlayerDataNow(int playerId)
    {
        return this.LoadPlayerDataNow(ReInput.players.GetPlayer(playerId));
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int LoadPlayerDataNow(Player player)
    {
        // A player id that ReInput does not know arrives here as null and loads nothing.
        if (!Application.isPlaying || player == null)
        {
            return 0;
        }
        int id = player.id;
        // Input behaviors are loaded first and are not counted in the result.
        IList<InputBehavior> inputBehaviors = ReInput.mapping.GetInputBehaviors(id);
        if (inputBehaviors != null)
        {
            for (int i = 0; i < inputBehaviors.Count; i++)
            {
                this.LoadInputBehavior(id, inputBehaviors[i].id);
            }
        }
        int loaded = 0;
        // Keyboard and mouse are read at controller id 0, and the joysticks read are the ones
        // assigned to this player.
        loaded += this.LoadControllerMaps(id, ControllerType.Keyboard, 0);
        loaded += this.LoadControllerMaps(id, ControllerType.Mouse, 0);
        for (int j = 0; j < player.controllers.joystickCount; j++)
        {
            loaded += this.LoadControllerMaps(id, ControllerType.Joystick, player.controllers.Joysticks[j].id);
        }
        // The layout manager is applied after the maps have been replaced.
        this.RefreshLayoutManager(id);
        return loaded;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int LoadAllJoystickCalibrationData()
    {
        if (!Application.isPlaying)
        {
            return 0;
        }
        int loaded = 0;
        for (int i = 0; i < ReInput.controllers.joystickCount; i++)
        {
            loaded += this.LoadJoystickCalibrationData(ReInput.controllers.Joysticks[i]);
        }
        return loaded;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int LoadJoystickCalibrationData(Joystick joystick)
    {
        if (!Application.isPlaying)
        {
            return 0;
        }
        if (joystick == null)
        {
            return 0;
        }
        return this.LoadJoystickCalibrationData(joystick.id);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int LoadJoystickCalibrationData(int joystickId)
    {
        Joystick joystick = ReInput.controllers.GetJoystick(joystickId);
        if (joystick == null)
        {
            return 0;
        }
        string joystickCalibrationMapJson = this.GetJoystickCalibrationMapJson(joystick);
        if (string.IsNullOrEmpty(joystickCalibrationMapJson))
        {
            return 0;
        }
        // Counts one for each joystick whose calibration file was found.
        joystick.ImportCalibrationMapFromJsonString(joystickCalibrationMapJson);
        return 1;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int LoadJoystickData(int joystickId)
    {
        if (!Application.isPlaying)
        {
            return 0;
        }
        Joystick joystick = ReInput.controllers.GetJoystick(joystickId);
        if (joystick == null)
        {
            return 0;
        }
        // The calibration counts once, and maps are then loaded for every player.
        int calibrationsLoaded = this.LoadJoystickCalibrationData(joystick);
        int mapsLoaded = 0;
        IList<Player> allPlayers = ReInput.players.AllPlayers;
        for (int i = 0; i < allPlayers.Count; i++)
        {
            mapsLoaded += this.LoadControllerMaps(allPlayers[i].id, ControllerType.Joystick, joystick.id);
        }
        return calibrationsLoaded + mapsLoaded;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int LoadControllerDataNow(int playerId, ControllerType controllerType, int controllerId)
    {
        if (!Application.isPlaying)
        {
            return 0;
        }
        int loaded = 0;
        if (controllerType == ControllerType.Joystick)
        {
            // Joysticks get their calibration before their maps; keyboard and mouse have no
            // calibration.
            loaded += this.LoadJoystickCalibrationData(controllerId);
        }
        loaded += this.LoadControllerMaps(playerId, controllerType, controllerId);
        this.RefreshLayoutManager(playerId);
        return loaded;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int LoadControllerDataNow(ControllerType controllerType, int controllerId)
    {
        if (!Application.isPlaying)
        {
            return 0;
        }
        int loaded = 0;
        IList<Player> allPlayers = ReInput.players.AllPlayers;
        for (int i = 0; i < allPlayers.Count; i++)
        {
            // Calibration is loaded once per player here. With two players and a joystick that has
            // a calibration file and one saved map for each player, the total is 4.
            loaded += this.LoadControllerDataNow(allPlayers[i].id, controllerType, controllerId);
        }
        return loaded;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int LoadControllerMaps(int playerId, ControllerType controllerType, int controllerId)
    {
        if (!Application.isPlaying)
        {
            return 0;
        }
        Player player = ReInput.players.GetPlayer(playerId);
        if (player == null)
        {
            return 0;
        }
        // The controller must be connected, since its identifier names the file to read.
        Controller controller = ReInput.controllers.GetController(controllerType, controllerId);
        if (controller == null)
        {
            return 0;
        }
        IEnumerable<ControllerMap> currentMaps = player.controllers.maps.GetMaps(controllerType, controllerId);
        if (currentMaps == null)
        {
            return 0;
        }
        // The maps are copied into a list first because AddMap changes the player's map collection
        // while the loop runs.
        List<ControllerMap> maps = new List<ControllerMap>(currentMaps);
        int loaded = 0;
        for (int i = 0; i < maps.Count; i++)
        {
            // Each existing map's category and layout pick the saved file to look for. A map with
            // no file stays as it is and is not counted.
            ControllerMap controllerMap = this.LoadControllerMap(playerId, controller.identifier, maps[i].categoryId, maps[i].layoutId);
            if (controllerMap == null)
            {
                continue;
            }
            // Copying enabled before AddMap keeps the category switches made by
            // InputPlayerScriptableObject in effect after a reload.
            controllerMap.enabled = maps[i].enabled;
            player.controllers.maps.AddMap(controllerType, controllerId, controllerMap);
            loaded++;
        }
        return loaded;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SaveAll()
    {
        IList<Player> allPlayers = ReInput.players.AllPlayers;
        for (int i = 0; i < allPlayers.Count; i++)
        {
            this.SavePlayerDataNow(allPlayers[i]);
        }
        // Calibrations are saved once for all joysticks, after the per-player maps.
        this.SaveAllJoystickCalibrationData();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SavePlayerDataNow(int playerId)
    {
        SavePlayerDataNow(ReInput.players.GetPlayer(playerId));
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SavePlayerDataNow(Player player)
    {
        if (!Application.isPlaying)
        {
            return;
        }
        if (player == null)
        {
            return;
        }
        IList<InputBehavior> inputBehaviors = ReInput.mapping.GetInputBehaviors(player.id);
        if (inputBehaviors != null)
        {
            for (int i = 0; i < inputBehaviors.Count; i++)
            {
                this.SaveInputBehavior(player.id, inputBehaviors[i].id);
            }
        }
        // GetSaveData(true) supplies the maps, and each map is written to its own file right away;
        // PlayerPrefs.Save then writes the behaviors.
        this.SaveControllerMaps(player.GetSaveData(true));
        PlayerPrefs.Save();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SaveAllJoystickCalibrationData()
    {
        if (!Application.isPlaying)
        {
            return;
        }
        for (int i = 0; i < ReInput.controllers.joystickCount; i++)
        {
            this.SaveJoystickCalibrationData(ReInput.controllers.Joysticks[i].id);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SaveJoystickCalibrationData(int joystickId)
    {
        if (!Application.isPlaying)
        {
            return;
        }
        Joystick joystick = ReInput.controllers.GetJoystick(joystickId);
        if (joystick == null)
        {
            return;
        }
        // Calibration files use the device instance guid, so each physical joystick keeps its own
        // calibration even when maps are shared by model.
        string joystickCalibrationMapFilename = this.GetJoystickCalibrationMapFilename(joystick);
        if (string.IsNullOrEmpty(joystickCalibrationMapFilename))
        {
            return;
        }
        File.WriteAllText(joystickCalibrationMapFilename, joystick.calibrationMap.ToJsonString());
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SaveJoystickData(int joystickId)
    {
        if (!Application.isPlaying)
        {
            return;
        }
        this.SaveJoystickCalibrationData(joystickId);
        // Calibration is attempted before the joystick lookup, and both steps return quietly if
        // the joystick is not found.
        Joystick joystick = ReInput.controllers.GetJoystick(joystickId);
        if (joystick == null)
        {
            return;
        }
        IList<Player> allPlayers = ReInput.players.AllPlayers;
        for (int i = 0; i < allPlayers.Count; i++)
        {
            Player player = allPlayers[i];
            this.SaveControllerMaps(player.id, ControllerType.Joystick, joystick.id);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SaveControllerDataNow(int playerId, ControllerType controllerType, int controllerId)
    {
        if (!Application.isPlaying)
        {
            return;
        }
        if (controllerType == ControllerType.Joystick)
        {
            this.SaveJoystickCalibrationData(controllerId);
        }
        this.SaveControllerMaps(playerId, controllerType, controllerId);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SaveControllerDataNow(ControllerType controllerType, int controllerId)
    {
        if (!Application.isPlaying)
        {
            return;
        }
        IList<Player> allPlayers = ReInput.players.AllPlayers;
        for (int i = 0; i < allPlayers.Count; i++)
        {
            // Saves this controller's maps for every player. For a joystick, each player's pass
            // also rewrites the calibration file.
            SaveControllerDataNow(allPlayers[i].id, controllerType, controllerId);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SaveControllerMaps(PlayerSaveData playerSaveData)
    {
        foreach (ControllerMapSaveData controllerMapSaveData in playerSaveData.AllControllerMapSaveData)
        {
            this.SaveControllerMap(playerSaveData.playerId, controllerMapSaveData.map);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SaveControllerMaps(int playerId, ControllerType controllerType, int controllerId)
    {
        Player player = ReInput.players.GetPlayer(playerId);
        if (player == null)
        {
            return;
        }
        IEnumerable<ControllerMap> maps = player.controllers.maps.GetMaps(controllerType, controllerId);
        if (maps == null)
        {
            return;
        }
        foreach (ControllerMap controllerMap in maps)
        {
            this.SaveControllerMap(playerId, controllerMap);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SaveJoystickCalibrationData(Joystick joystick)
    {
        if (!Application.isPlaying)
        {
            return;
        }
        if (joystick == null)
        {
            return;
        }
        this.SaveJoystickCalibrationData(joystick.id);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SaveControllerMap(ControllerMap controllerMap)
    {
        // The map's ownerId is passed as the player id; SaveControllerMap itself does not read
        // that argument.
        this.SaveControllerMap(controllerMap.ownerId, controllerMap);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DeleteControllerMap(ControllerMap controllerMap)
    {
        if (controllerMap == null)
        {
            throw new System.ArgumentNullException("player");
        }
        Controller controller = ReInput.controllers.GetController(controllerMap.controllerType, controllerMap.controllerId);
        if (controller == null)
        {
            return;
        }
        string controllerMapFilename = this.GetControllerMapFilename(controller.identifier, controllerMap.categoryId, controllerMap.layoutId);
        if (string.IsNullOrEmpty(controllerMapFilename))
        {
            return;
        }
        // Only the map file is removed; the .ids.txt file beside it is left in place.
        if (File.Exists(controllerMapFilename))
        {
            File.Delete(controllerMapFilename);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetControllerMapFilename(ControllerIdentifier controllerIdentifier, int categoryId, int layoutId)
    {
        // For example, category 2 and layout 0 give
        // <saveFolder>_ControllerMap_<hardwareTypeGuid>_<hardwareIdentifier>_2_0.xml.
        return string.Concat(new object[]
        {
            this.saveFolder,
            "_ControllerMap_",
            controllerIdentifier.hardwareTypeGuid.ToString(),
            "_",
            controllerIdentifier.hardwareIdentifier,
            "_",
            categoryId,
            "_",
            layoutId,
            ".xml"
        });
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetControllerMapKnownActionIdsFilename(ControllerIdentifier controllerIdentifier, int categoryId, int layoutId)
    {
        // Builds the same name as the map file but ending in .ids.txt instead of .xml, so the two
        // files always pair up.
        return string.Concat(new object[]
        {
            this.saveFolder,
            "_ControllerMap_",
            controllerIdentifier.hardwareTypeGuid.ToString(),
            "_",
            controllerIdentifier.hardwareIdentifier,
            "_",
            categoryId,
            "_",
            layoutId,
            ".ids.txt"
        });
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetControllerMapCommonSuffix(ControllerIdentifier controllerIdentifier, int categoryId, int layoutId)
    {
        // Unlike the two names above, an empty hardware identifier is written as "None", and no
        // saveFolder prefix is added.
        string hardwareIdentifier = controllerIdentifier.hardwareIdentifier;
        if (string.IsNullOrEmpty(hardwareIdentifier))
        {
            hardwareIdentifier = "None";
        }
        return string.Concat(new object[]
        {
            controllerIdentifier.hardwareTypeGuid.ToString(),
            "_",
            hardwareIdentifier,
            "_",
            categoryId,
            "_",
            layoutId,
            ".xml"
        });
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetJoystickCalibrationMapFilename(Joystick joystick)
    {
        return string.Concat(new object[]
        {
            this.saveFolder,
            "_JoystickCalibrationMap_",
            joystick.deviceInstanceGuid.ToString(),
            "_",
            joystick.hardwareIdentifier,
            ".xml"
        });
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<int> GetControllerMapKnownActionIds(ControllerIdentifier controllerIdentifier, int categoryId, int layoutId)
    {
        List<int> list = new List<int>();
        string controllerMapKnownActionIdsFilename = this.GetControllerMapKnownActionIdsFilename(controllerIdentifier, categoryId, layoutId);
        if (string.IsNullOrEmpty(controllerMapKnownActionIdsFilename) || !File.Exists(controllerMapKnownActionIdsFilename))
        {
            return list;
        }
        // Pieces that do not parse as integers are skipped, and a missing file returns an empty
        // list.
        string[] parts = File.ReadAllText(controllerMapKnownActionIdsFilename).Split(',');
        for (int i = 0; i < parts.Length; i++)
        {
            int actionId;
            if (int.TryParse(parts[i], out actionId))
            {
                list.Add(actionId);
            }
        }
        return list;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetControllerMapJson(ControllerIdentifier controllerIdentifier, int categoryId, int layoutId)
    {
        string controllerMapFilename = this.GetControllerMapFilename(controllerIdentifier, categoryId, layoutId);
        if (string.IsNullOrEmpty(controllerMapFilename) || !File.Exists(controllerMapFilename))
        {
            return string.Empty;
        }
        return File.ReadAllText(controllerMapFilename);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetJoystickCalibrationMapJson(Joystick joystick)
    {
        string joystickCalibrationMapFilename = this.GetJoystickCalibrationMapFilename(joystick);
        if (string.IsNullOrEmpty(joystickCalibrationMapFilename) || !File.Exists(joystickCalibrationMapFilename))
        {
            return string.Empty;
        }
        return File.ReadAllText(joystickCalibrationMapFilename);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddDefaultMappingsForNewActions(ControllerIdentifier controllerIdentifier, ControllerMap controllerMap, List<int> knownActionIds)
    {
        // An empty known-id list stops the merge, so a map saved without an ids file gets no
        // defaults added.
        if (controllerMap == null || knownActionIds == null || knownActionIds.Count == 0)
        {
            return;
        }
        ControllerMap defaultMap = ReInput.mapping.GetControllerMapInstance(controllerIdentifier, controllerMap.categoryId, controllerMap.layoutId);
        if (defaultMap == null)
        {
            return;
        }
        // For example, known ids 1,2,3 and current ids 1,2,3,7 give [7], so only the default
        // bindings for action 7 are copied.
        List<int> newActionIds = this.allActionIds.Where((int actionId) => !knownActionIds.Contains(actionId)).ToList();
        if (newActionIds.Count == 0)
        {
            return;
        }
        foreach (ActionElementMap actionElementMap in defaultMap.AllMaps)
        {
            if (!newActionIds.Contains(actionElementMap.actionId))
            {
                continue;
            }
            ElementAssignment elementAssignment = new ElementAssignment(controllerIdentifier.controllerType, actionElementMap.elementType, actionElementMap.elementIdentifierId, actionElementMap.axisRange, actionElementMap.keyCode, actionElementMap.modifierKeyFlags, actionElementMap.actionId, actionElementMap.axisContribution, actionElementMap.invert);
            // A default binding that clashes with one the user already has is dropped, so the
            // user's choices win.
            if (controllerMap.DoesElementAssignmentConflict(elementAssignment))
            {
                continue;
            }
            controllerMap.ReplaceOrCreateElementMap(elementAssignment);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Joystick FindJoystickPrecise(ControllerAssignmentSaveInfo.JoystickInfo joystickInfo)
    {
        // Matches by device instance guid; a null info or an empty guid finds nothing.
        if (joystickInfo == null || joystickInfo.instanceGuid == Guid.Empty)
        {
            return null;
        }
        for (int i = 0; i < ReInput.controllers.joystickCount; i++)
        {
            Joystick joystick = ReInput.controllers.Joysticks[i];
            if (joystick.deviceInstanceGuid == joystickInfo.instanceGuid)
            {
                return joystick;
            }
        }
        return null;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool TryFindJoysticksImprecise(ControllerAssignmentSaveInfo.JoystickInfo joystickInfo, out List<Joystick> matches)
    {
        matches = null;
        List<Joystick> list = new List<Joystick>();
        for (int i = 0; i < ReInput.controllers.joystickCount; i++)
        {
            Joystick joystick = ReInput.controllers.Joysticks[i];
            // Matches by hardware identifier, ignoring case, so several identical pads can all
            // match; returns false when none do.
            if (string.Equals(joystick.hardwareIdentifier, joystickInfo.hardwareIdentifier, StringComparison.InvariantCultureIgnoreCase))
            {
                list.Add(joystick);
            }
        }
        if (list.Count == 0)
        {
            return false;
        }
        matches = list;
        return true;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshLayoutManager(int playerId)
    {
        if (!Application.isPlaying)
        {
            return;
        }
        Player player = ReInput.players.GetPlayer(playerId);
        if (player == null)
        {
            return;
        }
        player.controllers.maps.layoutManager.Apply();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static System.Type GetControllerMapType(ControllerType controllerType)
    {
        // Returns null for any controller type other than these four.
        if (controllerType == ControllerType.Joystick)
        {
            return typeof(JoystickMap);
        }
        if (controllerType == ControllerType.Keyboard)
        {
            return typeof(KeyboardMap);
        }
        if (controllerType == ControllerType.Mouse)
        {
            return typeof(MouseMap);
        }
        if (controllerType == ControllerType.Custom)
        {
            return typeof(CustomControllerMap);
        }
        return null;
    }
    /// <summary>
    /// Records which controllers each player had, by player id. The lookups search linearly and
    /// return -1 or false when the id is absent or the array is null.
    /// </summary>
    public class ControllerAssignmentSaveInfo
    {
        public ControllerAssignmentSaveInfo.PlayerInfo[] players;
        public int playerCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.players == null)
                {
                    return 0;
                }
                return this.players.Length;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOfPlayer(int playerId)
        {
            if (this.players == null)
            {
                return -1;
            }
            for (int i = 0; i < this.players.Length; i++)
            {
                if (this.players[i].id == playerId)
                {
                    return i;
                }
            }
            return -1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ContainsPlayer(int playerId)
        {
            return this.IndexOfPlayer(playerId) >= 0;
        }
        /// <summary>
        /// A per-player record: keyboard and mouse flags plus joystick entries, which are looked up
        /// by id.
        /// </summary>
        public class PlayerInfo
        {
            public int id;
            public bool hasKeyboard;
            public bool hasMouse;
            public ControllerAssignmentSaveInfo.JoystickInfo[] joysticks;
            public int joystickCount
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    if (this.joysticks == null)
                    {
                        return 0;
                    }
                    return this.joysticks.Length;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public int IndexOfJoystick(int joystickId)
            {
                if (this.joysticks == null)
                {
                    return -1;
                }
                for (int i = 0; i < this.joysticks.Length; i++)
                {
                    if (this.joysticks[i].id == joystickId)
                    {
                        return i;
                    }
                }
                return -1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ContainsJoystick(int joystickId)
            {
                return this.IndexOfJoystick(joystickId) >= 0;
            }
        }
        /// <summary>
        /// The instance guid serves the precise search, and the hardware identifier serves the
        /// fallback search, which can match several devices.
        /// </summary>
        public class JoystickInfo
        {
            public Guid instanceGuid;
            public string hardwareIdentifier;
            public int id;
        }
    }
    public class JoystickAssignmentHistoryInfo
    {
        public readonly Joystick joystick;
        public readonly int oldJoystickId;
    }
}
