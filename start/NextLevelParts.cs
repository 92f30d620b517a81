// The host's part for choosing the next level after a race: SelectNextLevelMenu's folder and file list with its card
// of the level under the cursor, in the race scene's results screen (shown with the results), and the keys that move
// its cursor, choose a row and go up a folder.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Start.SceneParts;

namespace Start
{
    public static class NextLevelParts
    {
        public static void Create(Transform results)
        {
            var next = UI<SelectNextLevelMenu>("NextLevelList", results);
            next.manager = PlayerManager.Instance;
            next.highlightColor = Color.yellow;
            next.img_parent = Resources.Load<Sprite>("FolderUp");
            next.img_folder = Resources.Load<Sprite>("Folder");
            next.img_level = Resources.Load<Sprite>("LevelWithImage");
            next.img_level_missingThumbnail = Resources.Load<Sprite>("LevelWithoutImage");
            next.card_folderName = (TextMeshProUGUI)Text("FolderName", next.transform);
            next.card_folderPage = (TextMeshProUGUI)Text("FolderPage", next.transform);
            next.card_levelName = (TextMeshProUGUI)Text("NextLevelName", next.transform);
            next.card_levelAuthor = (TextMeshProUGUI)Text("NextLevelAuthor", next.transform);
            next.fileList = new List<SelectNextLevel_ListFolderFile>();
            for (int i = 0; i < 6; i++)
            {
                var row = UI<SelectNextLevel_ListFolderFile>("File" + i, next.transform);
                row.background = row.gameObject.AddComponent<Image>();
                row.icon = UI<Image>("Icon", row.transform);
                row.label = (TextMeshProUGUI)Text("Label", row.transform);
                row.backgroundColor = Color.white;
                next.fileList.Add(row);
            }

            var keys = next.gameObject.AddComponent<InterfaceWithLevelSelector>();
            // The menu's vertical action goes down in either direction, so the directions are the keys that the
            // selector reads itself; the pad's own directions are none (no joystick is attached).
            InputActionGroupScriptableObject pad = Assets.Group("LevelSelectorPad");
            keys.MenuUp = pad;
            keys.MenuDown = pad;
            keys.MenuLeft = pad;
            keys.MenuRight = pad;
            keys.MenuAccept = Assets.Group("Accept", Assets.MenuAccept);
            keys.MenuCancel = Assets.Group("Cancel", Assets.MenuCancel);
        }
    }
}
