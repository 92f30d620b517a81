// The project's assets that the scene files reference: each ScriptableObject is made once with its values and
// shared, as an asset reference is; Frames.Reset destroys them, and the next use makes them again.
using System;
using System.Collections.Generic;
using Rewired;
using UnityEngine;

namespace Start
{
    public static class Assets
    {
        static readonly Dictionary<string, ScriptableObject> made = new Dictionary<string, ScriptableObject>();

        public static T Asset<T>(string name, Action<T> setup = null) where T : ScriptableObject
        {
            if (made.TryGetValue(name, out ScriptableObject found) && found != null) return (T)found;
            T asset = ScriptableObject.CreateInstance<T>();
            asset.name = name;
            made[name] = asset;
            setup?.Invoke(asset);
            return asset;
        }

        public static DEV_CONSTANTS DevConstants => Asset<DEV_CONSTANTS>("DEV_CONSTANTS", a => a.PreviousNewsKey = "PreviousNews");

        public static GameSettingsScriptableObject GameSettings => Asset<GameSettingsScriptableObject>("GameSettings", SettingsScreens.Defaults);

        // The local player and its actions (ids in RewiredConsts); the menu reads the menu actions, the race the
        // gameplay ones.
        public static InputPlayerScriptableObject Player => Asset<InputPlayerScriptableObject>("InputPlayer", player =>
        {
            player.ID = RewiredConsts.Player.Singleplayer;
            player.Name = player.PlayerName = "Player 1";
            player.Menu = Map(RewiredConsts.Category.Menu);
            player.Gameplay = Map(RewiredConsts.Category.Gameplay);
            player.Online = Map(RewiredConsts.Category.Online);
            player.Spectate = Map(RewiredConsts.Category.Spectate);
            player.InputActions = new List<InputActionScriptableObject>
            {
                Escape, MenuCancel, MenuAccept, MenuHorizontal, MenuVertical,
            };
        });

        public static InputActionScriptableObject Escape => Action("Escape", RewiredConsts.Action.Default_Escape, RewiredConsts.Category.Default);
        public static InputActionScriptableObject MenuCancel => Action("MenuCancel", RewiredConsts.Action.Menu_MenuCancel, RewiredConsts.Category.Menu);
        public static InputActionScriptableObject MenuAccept => Action("MenuAccept", RewiredConsts.Action.Menu_MenuAccept, RewiredConsts.Category.Menu);
        // The menu's two axes: the negative half is left and down.
        public static InputActionScriptableObject MenuHorizontal => Action("MenuHorizontal", RewiredConsts.Action.Menu_MenuHorizontal, RewiredConsts.Category.Menu, true);
        public static InputActionScriptableObject MenuVertical => Action("MenuVertical", RewiredConsts.Action.Menu_MenuVertical, RewiredConsts.Category.Menu, true);
        // The main menu's right turn reads the positive half of the horizontal axis as its own asset.
        public static InputActionScriptableObject MenuRight => Action("MenuRight", RewiredConsts.Action.Menu_MenuHorizontal, RewiredConsts.Category.Menu);
        public static InputActionScriptableObject MenuUp => Action("MenuUp", RewiredConsts.Action.Menu_MenuVertical, RewiredConsts.Category.Menu);
        // The horn of the garage and of the race's soapbox: no action id exists for it, so it is a placeholder (-1).
        public static InputActionScriptableObject Horn => Action("Horn", -1, RewiredConsts.Category.Gameplay);

        public static InputActionGroupScriptableObject Group(string name, params InputActionScriptableObject[] actions) =>
            Asset<InputActionGroupScriptableObject>(name, group => group.Actions = new List<InputActionScriptableObject>(actions));

        public static InputActionScriptableObject Action(string name, int id, int category, bool negative = false) =>
            Asset<InputActionScriptableObject>(name, action =>
            {
                action.ID = id;
                action.CategoryID = category;
                action.Name = name;
                action.UseAsButton = true;
                action.UseNegativeInput = negative;
                action.Player = Player;
            });

        static ControllerMap Map(int category) =>
            ReInput.mapping.GetControllerMapInstance(new ControllerIdentifier { controllerType = ControllerType.Keyboard }, category, 0);

        // The menu reader of a navigator or menu: the menu actions grouped by direction.
        public static GetMenuInput MenuInput(GameObject on)
        {
            var input = on.AddComponent<GetMenuInput>();
            input.EscapeAction = Escape;
            input.GoUpInputAction = Group("GoUp", MenuVertical);
            input.GoDownInputAction = Group("GoDown", MenuVertical);
            input.GoLeftInputAction = Group("GoLeft", MenuHorizontal);
            input.GoRightInputAction = Group("GoRight", MenuHorizontal);
            input.AcceptInputAction = Group("Accept", MenuAccept);
            input.CancelInputAction = Group("Cancel", MenuCancel);
            input.PauseInputAction = Group("Pause", Escape);
            input.RetryInputAction = Group("Retry");
            return input;
        }
    }
}
