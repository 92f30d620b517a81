/*
 * Holds the graphics settings that every settings asset shares: post-processing, particles,
 * reflections, lights, shadows, render and LOD distances, and a saved custom preset's graphics
 * entries. CopyBaseTo carries only these fields from one asset to another, so fields that a
 * derived asset adds keep their own values. SkyboxManager reads several of them when it draws a
 * skybox, and it checks the reflection group for changes.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class BaseGameSettingsScriptableObject : ScriptableObject
{
	/// <summary>
	/// Works by reflection on the base type rather than a list of fields, so a public field added
	/// to this class is copied with no change to this method.
	/// </summary>
	public void CopyBaseTo(BaseGameSettingsScriptableObject other)
	{
		// DeclaredOnly on typeof(BaseGameSettingsScriptableObject) leaves out fields declared in a
		// derived class, such as language or the audio levels, even when both objects are
		// GameSettingsScriptableObject.
		foreach (FieldInfo field in typeof(BaseGameSettingsScriptableObject).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
		{
			// Values are assigned, not cloned, so after the copy both assets refer to the same
			// graphicsSettings list.
			field.SetValue(other, field.GetValue(this));
		}
	}

	[Header("Graphics")]
	public int graphics_texture_compression;

	[Header("PostProcessing")]
	public bool post_bloom;

	public bool post_bloofast_mode;

	public bool post_abberation;

	public float post_abberation_amount;

	public float post_abberation_amount_highSpeed;

	public bool post_abberation_fast_mode;

	public bool post_vignette;

	public bool disable_forcefield_animation;

	[Header("Particles")]
	public bool particles;

	public float particle_multiplier;

	public float trails_multiplier;

	public int particle_max_distance;

	public int particle_collision_quality;

	public bool particle_simpleboost;

	public bool particle_collisions;

	public bool disable_otherplayer_particles;

	/// <summary>
	/// SkyboxManager keeps a copy of these eight fields and redraws the skybox in Update when any
	/// of them differs. Resolutions go through its GetResolutionFromSettings: a value from 0 to 7
	/// gives 16 shifted left that many times, so 3 gives 128, and a power of two from 16 up is used
	/// as it is, capped at 2048.
	/// </summary>
	[Header("Reflections")]
	public int v16_baked_reflection_resolution;

	public bool v16_baked_reflections_gray_baseplate;

	public bool v16_disableParticleReflections;

	public bool v16_realtime_reflections;

	public int v16_realtime_reflection_resolution;

	public float v16_realtime_reflection_draw_distance;

	public float v16_reflections_realtime_boxsize;

	public int v16_reflections_time_slicing_quality;

	[Header("Lights")]
	public bool lights_toggle_streetlamps;

	public bool lights_toggle_zeepkists;

	public bool lights_toggle_details_static;

	public bool lights_toggle_details_dynamic;

	public int lights_distance_streetlamps;

	public int lights_distance_zeepkists;

	public int lights_distance_details_static;

	public int lights_distance_details_dynamic;

	public bool graphics_volumetric_light;

	public bool lights_volumetric_streetlamps;

	public bool lights_volumetric_zeepkist;

	public bool lights_volumetric_details_static;

	public bool lights_volumetric_details_dynamic;

	[Header("Shadows")]
	public bool shadows_volumetric;

	public int shadow_render_distance;

	public ShadowQuality shadow_quality;

	public ShadowResolution shadow_resolution;

	public int shadow_cascades;

	public int shadow_off_distance;

	public int shadow_single_side_distance;

	public LightShadows lights_shadow_directional;

	public bool lights_shadow_volumetric_direction;

	public bool lights_volumetric_direction;

	public LightShadows lights_shadow_streetlamps;

	public bool lights_shadow_volumetric_streetlamps;

	public int lights_shadow_cast_streetlamps_off;

	public LightShadows lights_shadow_zeepkists;

	public bool lights_shadow_volumetric_zeepkists;

	public int lights_shadow_cast_zeepkists_off;

	public LightShadows lights_shadow_details_static;

	public bool lights_shadow_volumetric_details_static;

	public int lights_shadow_cast_details_static_off;

	public LightShadows lights_shadow_details_dynamic;

	public bool lights_shadow_volumetric_details_dynamic;

	public int lights_shadow_cast_details_dynamic_off;

	[Header("Render Distance")]
	public int graphics_render_distance_1player;

	public int graphics_render_distance_2player;

	public int graphics_render_distance_3player;

	public int graphics_render_distance_4player;

	[Header("LOD Render Distance")]
	public bool LOD_use_legacy;

	public int graphics_LOD3_distance;

	public int graphics_LOD2_distance;

	public int graphics_LOD1_distance;

	/// <summary>
	/// The graphics entries of a saved custom preset, as they stand in the settings file.
	/// </summary>
	public List<string> graphicsSettings;
}
