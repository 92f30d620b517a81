/*
 * Holds the integer ids used with the Rewired input library: action ids, action category ids,
 * controller layout ids and player ids, all as compile-time constants so game code can name an
 * input instead of writing a bare number. Each action and player constant also carries a
 * Rewired.Dev attribute with a display name, and for actions a category name, as metadata readable
 * by reflection. The classes share no state and need no call order. The same number recurs across
 * classes, so an id only has meaning inside its own class; for example, 0 is an action, a
 * category, a layout and a player.
 */
namespace RewiredConsts
{
	/// <summary>
	/// These are const fields, so the C# compiler copies their values into every assembly that uses
	/// them. Changing a number here does not reach an already-built assembly until it is rebuilt.
	/// Action ids follow neither declaration order nor an unbroken range: Escape is 30, the
	/// Gameplay ids are 4, 5, 79 and 80, and no constant here holds 18, 36 or 81. Use the named
	/// constants rather than counting or looping over a numeric range.
	/// </summary>
	public static class Action
	{
		/// <summary>
		/// categoryName is a plain string, separate from the numeric Category ids below. "Default"
		/// here corresponds by name to Category.Default, which is 0.
		/// </summary>
		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Default", friendlyName = "Escape")]
		public const int Default_Escape = 30;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Menu", friendlyName = "MenuCancel")]
		public const int Menu_MenuCancel = 0;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Menu", friendlyName = "MenuAccept")]
		public const int Menu_MenuAccept = 1;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Menu", friendlyName = "MenuHorizontal")]
		public const int Menu_MenuHorizontal = 2;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Menu", friendlyName = "MenuVertical")]
		public const int Menu_MenuVertical = 3;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Gameplay", friendlyName = "Horizontal")]
		public const int Gameplay_Horizontal = 4;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Gameplay", friendlyName = "Reset")]
		public const int Gameplay_Reset = 5;

		/// <summary>
		/// ArmsUp and Break are 79 and 80, far from Horizontal and Reset at 4 and 5, so even within
		/// one category the ids do not form a block.
		/// </summary>
		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Gameplay", friendlyName = "ArmsUp")]
		public const int Gameplay_ArmsUp = 79;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Gameplay", friendlyName = "Break")]
		public const int Gameplay_Break = 80;

		/// <summary>
		/// The Adventure actions are 82 and 83, and Category.Adventure is 6. Category declares
		/// Adventure last even though these actions appear before the Online ones here.
		/// </summary>
		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Adventure", friendlyName = "AdventureVertical")]
		public const int Adventure_AdventureVertical = 82;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Adventure", friendlyName = "AdventureHorizontal")]
		public const int Adventure_AdventureHorizontal = 83;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Online", friendlyName = "Chat")]
		public const int Online_Chat = 6;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Online", friendlyName = "Leaderboard")]
		public const int Online_Leaderboard = 7;

		/// <summary>
		/// LeaderboardSwitch is 78 while Chat and Leaderboard are 6 and 7, so the Online ids are
		/// not consecutive either.
		/// </summary>
		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Online", friendlyName = "LeaderboardSwitch")]
		public const int Online_LeaderboardSwitch = 78;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Spectate", friendlyName = "FlyVertical")]
		public const int Spectate_FlyVertical = 8;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Spectate", friendlyName = "FlyHorizontal")]
		public const int Spectate_FlyHorizontal = 9;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Spectate", friendlyName = "Roll")]
		public const int Spectate_Roll = 10;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Spectate", friendlyName = "SpectateNext")]
		public const int Spectate_SpectateNext = 11;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Spectate", friendlyName = "SpectatePrevious")]
		public const int Spectate_SpectatePrevious = 12;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Spectate", friendlyName = "Camera1")]
		public const int Spectate_Camera1 = 13;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Spectate", friendlyName = "Camera2")]
		public const int Spectate_Camera2 = 14;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Spectate", friendlyName = "Camera3")]
		public const int Spectate_Camera3 = 15;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Spectate", friendlyName = "Camera4")]
		public const int Spectate_Camera4 = 16;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Spectate", friendlyName = "Camera5")]
		public const int Spectate_Camera5 = 17;

		/// <summary>
		/// FlyUpDown is 19, skipping 18, which follows Camera5 at 17; the Spectate run from 8 to 29
		/// has that single gap.
		/// </summary>
		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Spectate", friendlyName = "FlyUpDown")]
		public const int Spectate_FlyUpDown = 19;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Spectate", friendlyName = "LookVertical")]
		public const int Spectate_LookVertical = 20;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Spectate", friendlyName = "LookHorizontal")]
		public const int Spectate_LookHorizontal = 21;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Spectate", friendlyName = "FlyFast")]
		public const int Spectate_FlyFast = 22;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Spectate", friendlyName = "FlySlow")]
		public const int Spectate_FlySlow = 23;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Spectate", friendlyName = "Zoom")]
		public const int Spectate_Zoom = 24;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Spectate", friendlyName = "ChangeCamera")]
		public const int Spectate_ChangeCamera = 25;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Spectate", friendlyName = "ResetRoll")]
		public const int Spectate_ResetRoll = 26;

		/// <summary>
		/// Time1 to Time3 happen to be consecutive (27, 28, 29), but nothing in the type enforces
		/// this, so code should not compute Time2 as Time1 + 1.
		/// </summary>
		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Spectate", friendlyName = "Time1")]
		public const int Spectate_Time1 = 27;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Spectate", friendlyName = "Time2")]
		public const int Spectate_Time2 = 28;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Spectate", friendlyName = "Time3")]
		public const int Spectate_Time3 = 29;

		/// <summary>
		/// In the LevelEditor constants the name adds an "Editor" prefix that friendlyName lacks.
		/// For example, LevelEditor_EditorMoveVertical has the display name "MoveVertical", so
		/// searching for a display name will not match the constant name exactly.
		/// </summary>
		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "MoveVertical")]
		public const int LevelEditor_EditorMoveVertical = 31;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "MoveHorizontal")]
		public const int LevelEditor_EditorMoveHorizontal = 32;

		/// <summary>
		/// MoveUpDown and MoveFast are 55 and 56, declared between MoveHorizontal at 32 and
		/// LookVertical at 33, so order in the source says nothing about numeric order.
		/// </summary>
		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "MoveUpDown")]
		public const int LevelEditor_EditorMoveUpDown = 55;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "MoveFast")]
		public const int LevelEditor_EditorMoveFast = 56;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "LookVertical")]
		public const int LevelEditor_EditorLookVertical = 33;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "LookHorizontal")]
		public const int LevelEditor_EditorLookHorizontal = 34;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "LeftClick")]
		public const int LevelEditor_EditorLeftClick = 35;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "RightClick")]
		public const int LevelEditor_EditorRightClick = 54;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "GizmoGridToggle")]
		public const int LevelEditor_EditorGizmoGridToggle = 37;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "GizmoGridVertical")]
		public const int LevelEditor_EditorGizmoGridVertical = 38;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "GizmoGridStopCameraVertical")]
		public const int LevelEditor_EditorGizmoGridStopCameraVertical = 39;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "Delete")]
		public const int LevelEditor_EditorDelete = 40;

		/// <summary>
		/// The constant name and friendlyName here are separate things. Renaming the constant
		/// breaks callers at compile time, while editing friendlyName only changes the attribute
		/// metadata.
		/// </summary>
		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "Dublicate")]
		public const int LevelEditor_EditorDublicate = 41;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "SelectAll")]
		public const int LevelEditor_EditorSelectAll = 43;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "DeselectAll")]
		public const int LevelEditor_EditorDeselectAll = 44;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "SwitchToolMode")]
		public const int LevelEditor_EditorSwitchToolMode = 45;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "ResetRotation")]
		public const int LevelEditor_EditorResetRotation = 46;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "SnapGridY")]
		public const int LevelEditor_EditorSnapGridY = 47;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "SnapGridXZ")]
		public const int LevelEditor_EditorSnapGridXZ = 48;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "GridSizeXZ")]
		public const int LevelEditor_EditorGridSizeXZ = 49;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "GridSizeY")]
		public const int LevelEditor_EditorGridSizeY = 50;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "GridRotation")]
		public const int LevelEditor_EditorGridRotation = 51;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "MultiSelect")]
		public const int LevelEditor_EditorMultiSelect = 52;

		/// <summary>
		/// SelectModifier is 42, which fits numerically between Dublicate (41) and SelectAll (43)
		/// although it is declared after MultiSelect (52).
		/// </summary>
		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "SelectModifier")]
		public const int LevelEditor_EditorSelectModifier = 42;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "ShowHotkeys")]
		public const int LevelEditor_EditorShowHotkeys = 53;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "ToggleTooltips")]
		public const int LevelEditor_EditorToggleTooltips = 70;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "SwitchPivotMode")]
		public const int LevelEditor_EditorSwitchPivotMode = 57;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "RotateObjects")]
		public const int LevelEditor_EditorRotateObjects = 58;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "FlipObjects")]
		public const int LevelEditor_EditorFlipObjects = 59;

		/// <summary>
		/// Toggle1 to Toggle9 are 60 to 68 and Toggle0 is 69, so a digit d cannot be mapped to an
		/// id as 59 + d. For d = 3 that gives 62, which is correct, but for d = 0 it gives 59,
		/// which is FlipObjects, not Toggle0.
		/// </summary>
		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "Toggle1")]
		public const int LevelEditor_EditorToggle1 = 60;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "Toggle2")]
		public const int LevelEditor_EditorToggle2 = 61;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "Toggle3")]
		public const int LevelEditor_EditorToggle3 = 62;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "Toggle4")]
		public const int LevelEditor_EditorToggle4 = 63;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "Toggle5")]
		public const int LevelEditor_EditorToggle5 = 64;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "Toggle6")]
		public const int LevelEditor_EditorToggle6 = 65;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "Toggle7")]
		public const int LevelEditor_EditorToggle7 = 66;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "Toggle8")]
		public const int LevelEditor_EditorToggle8 = 67;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "Toggle9")]
		public const int LevelEditor_EditorToggle9 = 68;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "Toggle0")]
		public const int LevelEditor_EditorToggle0 = 69;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "SelectEditTool")]
		public const int LevelEditor_EditorSelectEditTool = 71;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "SelectPaintTool")]
		public const int LevelEditor_EditorSelectPaintTool = 72;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "NatureGun")]
		public const int LevelEditor_EditorNatureGun = 73;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "OpenSettings")]
		public const int LevelEditor_EditorOpenSettings = 74;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "TestMap")]
		public const int LevelEditor_EditorTestMap = 75;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "OpenLoadMenu")]
		public const int LevelEditor_EditorOpenLoadMenu = 76;

		[Rewired.Dev.ActionIdFieldInfo(categoryName = "LevelEditor", friendlyName = "OpenSaveMenu")]
		public const int LevelEditor_EditorOpenSaveMenu = 77;
	}

	/// <summary>
	/// Category ids run from 0 to 6 in declaration order, with Adventure last at 6. They form their
	/// own number space: Category.Menu and Action.Menu_MenuAccept are both 1 but name different
	/// things.
	/// </summary>
	public static class Category
	{
		public const int Default = 0;

		public const int Menu = 1;

		public const int Gameplay = 2;

		public const int Online = 3;

		public const int Spectate = 4;

		public const int LevelEditor = 5;

		public const int Adventure = 6;
	}

	/// <summary>
	/// Layout ids are scoped by controller type. Joystick and Keyboard each define 0 to 4, while
	/// CustomController and Mouse define only 0, so a layout id means something only together with
	/// its controller type.
	/// </summary>
	public static class Layout
	{
		public static class CustomController
		{
			public const int Default = 0;
		}

		public static class Joystick
		{
			public const int Default = 0;

			public const int Player1 = 1;

			public const int Player2 = 2;

			public const int Player3 = 3;

			public const int Player4 = 4;
		}

		public static class Keyboard
		{
			public const int Default = 0;

			public const int Player1 = 1;

			public const int Player2 = 2;

			public const int Player3 = 3;

			public const int Player4 = 4;
		}

		public static class Mouse
		{
			public const int Default = 0;
		}
	}

	/// <summary>
	/// Player ids, each tagged through PlayerIdFieldInfo with a display name equal to its constant
	/// name.
	/// </summary>
	public static class Player
	{
		/// <summary>
		/// System uses 9999999, far above the 0 to 4 used by the other players, so in this class it
		/// cannot collide with them.
		/// </summary>
		[Rewired.Dev.PlayerIdFieldInfo(friendlyName = "System")]
		public const int System = 9999999;

		/// <summary>
		/// Singleplayer is 0 and Player1 to Player4 are 1 to 4, so Singleplayer is a distinct id,
		/// not an alias for Player1.
		/// </summary>
		[Rewired.Dev.PlayerIdFieldInfo(friendlyName = "Singleplayer")]
		public const int Singleplayer = 0;

		[Rewired.Dev.PlayerIdFieldInfo(friendlyName = "Player1")]
		public const int Player1 = 1;

		[Rewired.Dev.PlayerIdFieldInfo(friendlyName = "Player2")]
		public const int Player2 = 2;

		[Rewired.Dev.PlayerIdFieldInfo(friendlyName = "Player3")]
		public const int Player3 = 3;

		[Rewired.Dev.PlayerIdFieldInfo(friendlyName = "Player4")]
		public const int Player4 = 4;
	}
}
