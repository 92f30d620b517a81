// Stand-in for the Rewired Input Manager's editor data: players, actions and the default keyboard and mouse bindings.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Rewired
{
    internal static class DefaultInput
    {
        internal static readonly (int id, string name)[] Players =
        {
            (9999999, "System"), (0, "Singleplayer"), (1, "Player1"), (2, "Player2"), (3, "Player3"), (4, "Player4"),
        };

        internal const int Default = 0, Menu = 1, Gameplay = 2, Online = 3, Spectate = 4, LevelEditor = 5, Adventure = 6;
        internal static readonly string[] Categories = { "Default", "Menu", "Gameplay", "Online", "Spectate", "LevelEditor", "Adventure" };

        // Action id, category, name, bindings: positive elements, then after "/" the negative ones.
        // Keys are KeyCode names, "Ctrl+", "Shift+", "Alt+" add modifiers; "Mouse:X|Y|Wheel|Left|Right|Middle" bind the mouse.
        internal static readonly (int id, int category, string name, string bindings)[] Actions =
        {
            (30, Default, "Escape", "Escape"),
            (0, Menu, "MenuCancel", "Escape Backspace"),
            (1, Menu, "MenuAccept", "Return KeypadEnter Space"),
            (2, Menu, "MenuHorizontal", "RightArrow D / LeftArrow A"),
            (3, Menu, "MenuVertical", "UpArrow W / DownArrow S"),
            (4, Gameplay, "Horizontal", "D RightArrow / A LeftArrow"),
            (5, Gameplay, "Reset", "R"),
            (79, Gameplay, "ArmsUp", "W UpArrow"),
            (80, Gameplay, "Break", "S DownArrow"),
            (82, Adventure, "AdventureVertical", "W UpArrow / S DownArrow"),
            (83, Adventure, "AdventureHorizontal", "D RightArrow / A LeftArrow"),
            (6, Online, "Chat", "T"),
            (7, Online, "Leaderboard", "Tab"),
            (78, Online, "LeaderboardSwitch", "Space"),
            (8, Spectate, "FlyVertical", "W / S"),
            (9, Spectate, "FlyHorizontal", "D / A"),
            (10, Spectate, "Roll", "E / Q"),
            (11, Spectate, "SpectateNext", "RightArrow"),
            (12, Spectate, "SpectatePrevious", "LeftArrow"),
            (13, Spectate, "Camera1", "Alpha1"),
            (14, Spectate, "Camera2", "Alpha2"),
            (15, Spectate, "Camera3", "Alpha3"),
            (16, Spectate, "Camera4", "Alpha4"),
            (17, Spectate, "Camera5", "Alpha5"),
            (19, Spectate, "FlyUpDown", "Space / LeftControl"),
            (20, Spectate, "LookVertical", "Mouse:Y UpArrow / DownArrow"),
            (21, Spectate, "LookHorizontal", "Mouse:X"),
            (22, Spectate, "FlyFast", "LeftShift"),
            (23, Spectate, "FlySlow", "LeftAlt"),
            (24, Spectate, "Zoom", "Mouse:Wheel"),
            (25, Spectate, "ChangeCamera", "C"),
            (26, Spectate, "ResetRoll", "R"),
            (27, Spectate, "Time1", "F1"),
            (28, Spectate, "Time2", "F2"),
            (29, Spectate, "Time3", "F3"),
            (31, LevelEditor, "MoveVertical", "W / S"),
            (32, LevelEditor, "MoveHorizontal", "D / A"),
            (55, LevelEditor, "MoveUpDown", "E / Q"),
            (56, LevelEditor, "MoveFast", "LeftShift"),
            (33, LevelEditor, "LookVertical", "Mouse:Y"),
            (34, LevelEditor, "LookHorizontal", "Mouse:X"),
            (35, LevelEditor, "LeftClick", "Mouse:Left"),
            (54, LevelEditor, "RightClick", "Mouse:Right"),
            (37, LevelEditor, "GizmoGridToggle", "G"),
            (38, LevelEditor, "GizmoGridVertical", "Mouse:Wheel"),
            (39, LevelEditor, "GizmoGridStopCameraVertical", "LeftAlt"),
            (40, LevelEditor, "Delete", "Delete"),
            (41, LevelEditor, "Dublicate", "Ctrl+D"),
            (43, LevelEditor, "SelectAll", "Ctrl+A"),
            (44, LevelEditor, "DeselectAll", "Ctrl+Shift+A"),
            (45, LevelEditor, "SwitchToolMode", "Tab"),
            (46, LevelEditor, "ResetRotation", "T"),
            (47, LevelEditor, "SnapGridY", "Y"),
            (48, LevelEditor, "SnapGridXZ", "X"),
            (49, LevelEditor, "GridSizeXZ", "Period"),
            (50, LevelEditor, "GridSizeY", "Comma"),
            (51, LevelEditor, "GridRotation", "Slash"),
            (52, LevelEditor, "MultiSelect", "LeftShift"),
            (42, LevelEditor, "SelectModifier", "LeftControl"),
            (53, LevelEditor, "ShowHotkeys", "H"),
            (70, LevelEditor, "ToggleTooltips", "I"),
            (57, LevelEditor, "SwitchPivotMode", "P"),
            (58, LevelEditor, "RotateObjects", "R"),
            (59, LevelEditor, "FlipObjects", "F"),
            (60, LevelEditor, "Toggle1", "Alpha1"),
            (61, LevelEditor, "Toggle2", "Alpha2"),
            (62, LevelEditor, "Toggle3", "Alpha3"),
            (63, LevelEditor, "Toggle4", "Alpha4"),
            (64, LevelEditor, "Toggle5", "Alpha5"),
            (65, LevelEditor, "Toggle6", "Alpha6"),
            (66, LevelEditor, "Toggle7", "Alpha7"),
            (67, LevelEditor, "Toggle8", "Alpha8"),
            (68, LevelEditor, "Toggle9", "Alpha9"),
            (69, LevelEditor, "Toggle0", "Alpha0"),
            (71, LevelEditor, "SelectEditTool", "F1"),
            (72, LevelEditor, "SelectPaintTool", "F2"),
            (73, LevelEditor, "NatureGun", "F3"),
            (74, LevelEditor, "OpenSettings", "Escape"),
            (75, LevelEditor, "TestMap", "F5"),
            (76, LevelEditor, "OpenLoadMenu", "Ctrl+O"),
            (77, LevelEditor, "OpenSaveMenu", "Ctrl+S"),
        };

        // An action with a negative half or a mouse axis binding is an axis; the others are buttons.
        internal static bool IsAxis(string bindings) =>
            bindings.Contains('/') || bindings.Split(' ').Any(t => t == "Mouse:X" || t == "Mouse:Y" || t == "Mouse:Wheel");

        internal static readonly string[] MouseElements = { "X", "Y", "Wheel", "Left Button", "Right Button", "Middle Button" };

        // The default map of a controller type for a category (layout 0 only), or null when the category binds nothing on it.
        internal static ControllerMap CreateMap(ControllerType type, int categoryId, int layoutId)
        {
            if (layoutId != 0 || (type != ControllerType.Keyboard && type != ControllerType.Mouse))
                return null;
            ControllerMap map = ControllerMap.Create(type, categoryId, layoutId);
            foreach (var action in Actions.Where(a => a.category == categoryId))
            {
                string[] halves = action.bindings.Split('/');
                for (int h = 0; h < halves.Length; h++)
                    foreach (string token in halves[h].Split(' ', StringSplitOptions.RemoveEmptyEntries))
                        Bind(map, type, action.id, token, h == 0 ? Pole.Positive : Pole.Negative);
            }
            return map.elementMaps.Count > 0 ? map : null;
        }

        static void Bind(ControllerMap map, ControllerType type, int actionId, string token, Pole pole)
        {
            if (token.StartsWith("Mouse:"))
            {
                if (type != ControllerType.Mouse)
                    return;
                int element = Array.FindIndex(MouseElements, n => n.Split(' ')[0] == token.Substring(6));
                ControllerElementType elementType = element < 3 ? ControllerElementType.Axis : ControllerElementType.Button;
                map.ReplaceOrCreateElementMap(new ElementAssignment(type, elementType, element, AxisRange.Full, KeyCode.None, ModifierKeyFlags.None, actionId, pole, false));
                return;
            }
            if (type != ControllerType.Keyboard)
                return;
            ModifierKeyFlags mods = ModifierKeyFlags.None;
            string[] parts = token.Split('+');
            for (int i = 0; i < parts.Length - 1; i++)
                mods |= parts[i] == "Ctrl" ? ModifierKeyFlags.Control : parts[i] == "Shift" ? ModifierKeyFlags.Shift : ModifierKeyFlags.Alt;
            KeyCode key = Enum.Parse<KeyCode>(parts[parts.Length - 1]);
            map.ReplaceOrCreateElementMap(new ElementAssignment(type, ControllerElementType.Button, (int)key, AxisRange.Full, key, mods, actionId, pole, false));
        }
    }
}
