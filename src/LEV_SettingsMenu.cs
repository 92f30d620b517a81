/*
 * Runs the editor's settings menu. Entering sets the height of each slope texture entry and fires
 * the exit button's click action. Every frame, Update restyles the skybox glass border from the
 * SkyboxManager's settings. Exiting switches back to the edit tool, regenerates the skybox and
 * reseeds Random from its seed.
 */
using UnityEngine;
using UnityEngine.UI;

public class LEV_SettingsMenu : MonoBehaviour {
    [Header("Components")]
    public LEV_LevelEditorCentral central;
    public SkyboxManager skybox;

    [Header("Buttons")]
    public LEV_CustomButton exitButton;

    public void EnterSettingsMenu() {
        for (int i = 0; i < central.menu_slopesTextures.Length; i++) {
            RectTransform rect = (RectTransform)central.menu_slopesTextures[i].transform;
            // Replaces only the y of each entry's sizeDelta, with 160 as the new value.
            rect.sizeDelta = CenterFunctions.ChangeVectorTo(rect.sizeDelta, "y", 160f);
        }
        
        exitButton.clickAction?.Invoke();
    }

    public void DisableSettingsMenu() {
        central.menu_settings.SetActive(false);
    }
    
    
    public void Update() {
        // First lets draw the outlines of the glass
        float thickness = Mathf.Lerp(0.04f, 0.2f, skybox.glassTransparency);
        skybox.glass.GetComponent<BoxCollider>().size = new Vector3(1 + thickness, 1 + thickness, 1 + thickness);

        Color glaas = new ();

        // Start with the INNER color, so the first bit of glass still gets that pop
        if (skybox.color_inner == "Auto") { 
            // "Auto" uses the level's glass border color; any other name is parsed into an index
            // into borderColors.
            glaas = skybox.levelColors.colorBorderGlass;
        }
        else { 
            glaas = skybox.levelColors.borderColors[LEV_LevelEditorCentral.ParseColorString(skybox.color_inner)];
        }

        // Set inner's transparency, so we can have 3 different colors on the ouside!
        Color innerGlaas = glaas;
        // Inner alpha is based on transparency raised to the power 1.8 (0.5 gives about 0.287),
        // remapped from the 0..1 range into 0..0.92.
        innerGlaas.a = CenterFunctions.Remap(Mathf.Pow(skybox.glassTransparency, 1.8f), 0f, 1f, 0f, 0.92f);

        // Set outer's transparency to either mimic inner, or whatever specified color it is
        if (skybox.color_outer == "Auto") {
            // "Auto" reuses the inner color at a much lower alpha range of 0..0.08, and "None"
            // makes the outer color fully transparent.
            glaas = innerGlaas;
            glaas.a = CenterFunctions.Remap(Mathf.Pow(skybox.glassTransparency, 1.8f), 0f, 1f, 0f, 0.08f);
        }
        else if (skybox.color_outer == "None") {
            glaas = innerGlaas;
            glaas.a = 0f;
        }
        else {
            glaas = skybox.levelColors.borderColors[LEV_LevelEditorCentral.ParseColorString(skybox.color_outer)];
            glaas.a = CenterFunctions.Remap(Mathf.Pow(skybox.glassTransparency, 1.8f), 0f, 1f, 0f, 0.08f);
        }
    
        for (int i = 0; i < skybox.glassOutlineThingies.Length; i++) {
            // Get thickness
            Vector3 difference = skybox.glass.transform.localScale - Vector3.one;
            // Only the glass's z scale is read, and it is applied to all three axes. For example,
            // a glass z scale of 1.2 gives a difference of 0.2 and an outline scale of 0.9.
            skybox.glassOutlineThingies[i].transform.localScale = new Vector3(1 - (difference.z / 2f), 1 - (difference.z / 2f), 1 - (difference.z / 2f));
            
            Renderer outlineRenderer = skybox.glassOutlineThingies[i].GetComponent<MeshRenderer>();

            // Renderer.material gives each outline its own material instance, so these shader
            // values are set per outline every frame.
            outlineRenderer.material.SetColor("_GlassColor", innerGlaas);
            outlineRenderer.material.SetColor("_MainColor", glaas);
            outlineRenderer.material.SetFloat("_RotationSpeedMod", skybox.glassRotationMultiplier);
            outlineRenderer.material.SetFloat("_OverrideGradient", 1f);


            skybox.glassOutlineThingies[i].SetActive(true);
        }
    }


    public void ExitSettingsMenu() {
        // Tool number 1 and the shared edit tool are set here before EnableEditTool runs below.
        central.toolSwitch.currentTool = 1;
        LEV_LevelEditorCentral.current_activeTool = LEV_LevelEditorCentral.Tool.edit;
        central.menu_settings.SetActive(false);
        central.skybox.RegenerateSkybox();
        // The reseed comes after RegenerateSkybox, so any Random draws that come later follow the
        // skybox seed.
        Random.InitState(central.skybox.skyboxSeed);
        UI_BuildingInspector.instance.Refresh();

        central.toolSwitch.EnableEditTool();

        central.repivotize.RefreshValues();
    }
}
