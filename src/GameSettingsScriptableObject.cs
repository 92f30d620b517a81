/*
 * Extends the shared graphics settings with the game's other options: language, accessibility,
 * menu, gameplay and camera, splitscreen, display, audio, online, editor and split colours. It
 * also holds values restored from a saved settings file. loadeSettings fills the saved display
 * fields and the inherited graphicsSettings list from that file's entries. GameSettingsData turns
 * the single invert_pitch_axis flag into look settings for both the gamepad and the mouse.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "GameSettings", menuName = "ScriptableObjects/GameSettings", order = 1)]
public class GameSettingsScriptableObject : BaseGameSettingsScriptableObject
{
	public GameSettingsScriptableObject()
	{
	}

	public int version;

	[Header("Language")]
	public string language;

	[Header("Accessibility")]
	public bool disable_mouse_lock;

	public bool extra_visible_gifts;

	public bool small_frog_messages;

	[Header("Menu")]
	public bool animate_main_menu_camera;

	public bool menu_controls_camera_relative;

	public bool menu_show_news;

	[Header("Gameplay")]
	public bool camera_smooth_delta_time;

	public bool camera_show_change_message;

	public float fov_slow;

	public float fov_fast;

	public float fov_slow_flying;

	public float fov_fast_flying;

	public float flying_cam_back_adjust;

	public float flying_cam_down_adjust;

	public bool draw_input_visualizer;

	public float photo_mode_sensitivity;

	public bool raw_steering;

	public bool steering_limiter_onlyhold;

	public bool steering_remember_limit;

	public bool invert_pitch_axis;

	public bool disable_forcefield_checkpoints;

	public bool disable_forcefield_others;

	public float forcefield_IconOpacityMultiplier;

	public float forcefield_StartFadeDistance_hi;

	public float forcefield_EndFadeDistance_lo;

	[Header("Splitscreen")]
	public bool splitscreen_disableCollisions;

	public bool splitscreen_disableSlipstream;

	public float gameplay_slipstream_power;

	public bool splitscreen_twoplayerlayout_vertical;

	[Header("Cameras")]
	public bool cameras_listen_to_camera_gates;

	public int cameras_preferred_first_person_gate_camera;

	public int cameras_preferred_flying_camera;

	public int camera_on_restart;

	[Header("Display")]
	public int graphics_quality;

	public bool vsync;

	public bool vsync_half_vBlanks;

	public bool vsync_off_infinite_framerate;

	public int vsync_off_target_framerate;

	public bool fullscreen;

	public Vector2Int resolution;

	[Header("Audio")]
	public float audio_master;

	public float audio_menu;

	public float audio_gameplay;

	public float audio_zeepkist;

	public float audio_character;

	public float audio_dynamic_objects;

	public float audio_leveleditor;

	public float audio_horns;

	public float audio_music_mainmenu;

	public float audio_music_editor;

	public float audio_music_gameplay;

	public bool audio_disable_menu_buttons;

	[Header("Experimental")]
	public bool workshop_useLocalCache;

	public bool zennera_useTrailerCamera;

	public bool debug_checkpointVisualisation;

	public bool enable_streamer_grayboxes;

	[Header("Online")]
	public bool online_drawOthers;

	public bool online_drawZeepkists;

	public bool online_drawSpectators;

	public bool online_drawPlayertags;

	public bool online_drawChat;

	public bool online_animateResultCamera;

	public bool online_joinLeaveMessages;

	public bool online_disable_physics;

	public bool online_show_freeplay_splits;

	public bool online_use_fallback_download;

	public bool online_auto_subscribe;

	public bool online_filter_chat;

	public bool online_filter_players;

	public bool online_filter_lobbies;

	public bool online_filter_levels;

	public bool online_show_target_info;

	public bool online_hide_target_info_cam1;

	public bool online_spectate_invisible;

	public bool online_spectate_debug;

	/// <summary>
	/// Muted and spectated players are kept as ulong ids, while banned players are kept as strings.
	/// </summary>
	public List<ulong> online_muted_players;

	public List<string> online_banned_players;

	public List<ulong> online_spectate_players;

	public string online_easytag_max4letters;

	public bool online_easytag_use_space;

	public float online_name_color_H;

	public float online_name_color_S;

	public float online_name_color_V;

	[Header("Editor Gameplay")]
	public float editor_fov;

	public float editor_sensitivity;

	public bool editor_tooltips;

	public bool editor_resetGridSizes;

	public bool editor_auto_save;

	public float editor_auto_save_interval;

	public bool editor_use_default_cosmetic;

	public bool editor_sort_levels_by_date_modified;

	public bool workshop_sort_levels_by_date_modified;

	public bool editor_small_inspector_thumbnails;

	public bool editor_allowExtraLargeTrees;

	public bool editor_realtimeScaling;

	public bool editor_DefaultAveragePivot;

	public bool editor_DefaultGlobalRotation;

	public bool disable_block_id_label;

	[Header("CustomSplitColors")]
	public bool SPLITS_useCustomColor;

	public float SPLITS_goodColorH;

	public float SPLITS_goodColorS;

	public float SPLITS_goodColorV;

	public float SPLITS_badColorH;

	public float SPLITS_badColorS;

	public float SPLITS_badColorV;

	public float SPLITS_sameColorH;

	public float SPLITS_sameColorS;

	public float SPLITS_sameColorV;

	public GameSettingsScriptableObject.EditorBlockPropAltStep editor_blockprop_value_step_multiplier;

	/// <summary>
	/// loadeSettings fills this group from the first six file entries. It is kept apart from the
	/// resolution, fullscreen and vsync fields above.
	/// </summary>
	[Header("Saved Display")]
	public Resolution currentRes;

	public int currentFSM;

	public int currentVSync;

	public int currentRef;

	[Header("Saved Audio")]
	public bool masterSet;

	public float SFXVol;

	public float MUSVol;

	public float tergVol;

	[Header("Saved Camera")]
	public float FOV;

	public float camEasing;

	[Header("Saved Graphics")]
	/// <summary>
	/// -1 is the custom preset.
	/// </summary>
	public int currentPreset;

	public int loadCustomPreset;

	public bool motionBlurEnabled;

	public bool graphicBeta;

	public bool ambientOcclusion;

	public bool bloom;

	public bool chromaticAberration;

	public bool colorGrading;

	public bool depthOfField;

	public bool grain;

	public bool motionBlur;

	public bool screenSpaceReflections;

	public bool vignette;

	public bool volumetricFog;

	public bool volumtericRays;

	/// <summary>
	/// How the look axes read per device, taken from invert_pitch_axis, which covers both.
	/// </summary>
	public LookSettings GameSettingsData
	{
		// Each read builds a new LookSettings, so editing the returned object leaves
		// invert_pitch_axis unchanged, and the next read starts again from the flag.
		get { return new LookSettings(invert_pitch_axis); }
	}

	/// <summary>
	/// Reads the display entries at the start of the settings file into this asset, and keeps all
	/// the entries from there as its graphics settings.
	/// </summary>
	public void loadeSettings(SerializableData values)
	{
		// Entries are read by position: 0 to 2 give width, height and refresh rate, and 3 to 5 go
		// to currentFSM, currentVSync and currentRef. The list needs at least six entries.
		currentRes = new Resolution
		{
			width = (int)values.stats[0].FindVal,
			height = (int)values.stats[1].FindVal,
			refreshRate = (int)values.stats[2].FindVal
		};
		currentFSM = (int)values.stats[3].FindVal;
		currentVSync = (int)values.stats[4].FindVal;
		currentRef = (int)values.stats[5].FindVal;
		// ConvertAll builds a new list from each entry's data, display entries included, so later
		// changes to values.stats do not reach it. Because graphicsSettings is declared on the
		// base class, CopyBaseTo carries it along.
		graphicsSettings = values.stats.ConvertAll(entry => entry.data);
	}

	/// <summary>
	/// Both members are created by their field initializers before the constructor body runs, so
	/// neither is null once the object is built.
	/// </summary>
	public class LookSettings
	{
		public GamepadLook GamepadSettings = new GamepadLook();

		public MouseLookSettings MouseSettings = new MouseLookSettings();

		/// <summary>
		/// true sets both the gamepad and the mouse to Flipped, and false sets both to Normal; this
		/// constructor cannot set them apart.
		/// </summary>
		public LookSettings(bool inverted)
		{
			GamepadSettings.ControllerLook = inverted ? br.ControllerLook.Flipped : br.ControllerLook.Normal;
			MouseSettings.MouseLook = inverted ? br.MouseLook.Flipped : br.MouseLook.Normal;
		}
	}

	public class GamepadLook
	{
		public br.ControllerLook ControllerLook;
	}

	public class MouseLookSettings
	{
		public br.MouseLook MouseLook;
	}

	/// <summary>
	/// Unity stores the field as the member's position, from 0 for the first member to 4 for the
	/// last. Inserting or reordering members changes what saved assets mean.
	/// </summary>
	public enum EditorBlockPropAltStep
	{
		zeroDotZeroOne,
		ZeroDotZeroFive,
		ZeroDotOne,
		zeroDotFive,
		Two
	}
}
