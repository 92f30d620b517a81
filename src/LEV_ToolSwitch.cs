/*
 * Switches the level editor between its tools and panels. Each Enable method except the pause one
 * stores a tool code in currentTool, sets the shared active-tool state, and turns stabilizer mode
 * off. It then hides every menu through DisableAllTools before showing its own, and calls
 * RecolorButtons so only the matching button is flagged. Update eases each button's lerp value
 * toward 1 for the current tool and toward its base level for the rest. Pausing goes through tg,
 * which opens whichever pause menu is available.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class LEV_ToolSwitch : MonoBehaviour {
    public LEV_LevelEditorCentral central;
    public LEV_CustomButton button_edit;
    public LEV_CustomButton button_paint;
    public LEV_CustomButton button_nature_gun;
    public LEV_CustomButton button_settings;
    public LEV_CustomButton button_save;
    public LEV_CustomButton button_load;
    public TextMeshProUGUI inspectorTitle;

    /// <summary>
    /// The codes below are the cases Update and RecolorButtons test; 0 matches no button, so every
    /// button eases to its base level.
    /// </summary>
    public int currentTool;
    // 0 = pause
    // 1 = edit
    // 2 = paint
    // 3 = nature
    // 4 = save menu
    // 5 = load menu
    // 6 = settings menu
    public void Start() {
        // Buttons call these through clickAction, so the wiring happens in Start, not in the
        // scene.
        button_edit.clickAction = EnableEditTool;
        button_paint.clickAction = EnablePaintTool;
        button_nature_gun.clickAction = EnableNatureGun;
        button_settings.clickAction = EnableSettingsTool;
        button_save.clickAction = EnableSavePanel;
        button_load.clickAction = EnableLoadPanel;
    }

    public void Update() {
        // Each frame closes a fixed share of the gap, deltaTime times the speed; at 60 fps with a
        // speed of 5, that is about 8% of the remaining distance per frame.
        button_edit.buttonLerper = Mathf.Lerp(button_edit.buttonLerper, currentTool == 1 ? 1f : button_edit.baseButtonLerpLevel, Time.deltaTime*c.LEV_buttonColorSpeed);
        button_paint.buttonLerper = Mathf.Lerp(button_paint.buttonLerper, currentTool == 2 ? 1f : button_paint.baseButtonLerpLevel, Time.deltaTime*c.LEV_buttonColorSpeed);
        button_nature_gun.buttonLerper = Mathf.Lerp(button_nature_gun.buttonLerper, currentTool == 3 ? 1f : button_nature_gun.baseButtonLerpLevel, Time.deltaTime*c.LEV_buttonColorSpeed);
        button_settings.buttonLerper = Mathf.Lerp(button_settings.buttonLerper, currentTool == 6 ? 1f : button_settings.baseButtonLerpLevel, Time.deltaTime*c.LEV_buttonColorSpeed);
        button_save.buttonLerper = Mathf.Lerp(button_save.buttonLerper, currentTool == 4 ? 1f : button_save.baseButtonLerpLevel, Time.deltaTime*c.LEV_buttonColorSpeed);
        button_load.buttonLerper = Mathf.Lerp(button_load.buttonLerper, currentTool == 5 ? 1f : button_load.baseButtonLerpLevel, Time.deltaTime*c.LEV_buttonColorSpeed);
    }

    /// <summary>
    /// An empty string is passed to PressColorOrTexture as the selection. After that, the layer
    /// logic runs only when the iterator is at 1, and it needs current_blockGrabbing to be set.
    /// </summary>
    public void ResetPaintTool() {
        central.paintStuff.paintPreview.PressColorOrTexture("");
        if (PaintPreview.paintMode == PaintPreview.PaintModes.layer_logic) {
            if (central.paintStuff.paintPreview.layerIterator == 1) {
                // So that the layer count actually updates into the next one, without moving the iterator (else that delta is lost)
                central.input.disableDeltaResets = true;
                // The grabbed block keeps its old layer count in previousLayerCount, then takes
                // the iterator's new value as its layer count.
                central.paintStuff.paintPreview.SubtractLayerIterator(false);
                LEV_LevelEditorCentral.current_blockGrabbing.previousLayerCount = LEV_LevelEditorCentral.current_blockGrabbing.myID.layerCount;
                LEV_LevelEditorCentral.current_blockGrabbing.myID.layerCount = central.paintStuff.paintPreview.layerIterator;
            }
        }
        central.paintStuff.paintPreview.DisableView();
    }

    public void EnablePauseMenu() {
        // The scene's name chooses the flag passed to tg. Pausing does not change currentTool, so
        // the tool highlight stays the same.
        if ($"{SceneManager.GetActiveScene().name}" == "006_LevelEditor") { tg(true); } else { tg(false); }
        DisableAllTools();
        RecolorButtons();
    }
    public void EnableSettingsTool() {
        currentTool = 6;
        LEV_LevelEditorCentral.current_activeTool = LEV_LevelEditorCentral.Tool.none;
        // Unlike paint and nature, the settings, save and load panels keep the current grab and
        // selection.
        LEV_LevelEditorCentral.current_undoSystem.SetStabilizerMode(false);
        DisableAllTools();
        central.menu_settings.SetActive(true);
        central.settingsStuff.EnterSettingsMenu();
        RecolorButtons();
        ResetPaintTool();
    }
    public void EnableEditTool() {
        // The highlight animation plays only when arriving from another tool, not when clicking
        // the active tool again.
        if (currentTool != 1) button_edit.obj["highlight"].GetComponent<Animation>().Play();

        currentTool = 1;
        LEV_LevelEditorCentral.current_activeTool = LEV_LevelEditorCentral.Tool.edit;
        LEV_LevelEditorCentral.current_undoSystem.SetStabilizerMode(false);
        DisableAllTools();
        central.menu_editTool.SetActive(true);
        RecolorButtons();
        ResetPaintTool();
    }
    public void EnablePaintTool() {
        if (currentTool != 2) button_paint.obj["highlight"].GetComponent<Animation>().Play();

        currentTool = 2;
        LEV_LevelEditorCentral.current_activeTool = LEV_LevelEditorCentral.Tool.paint;
        LEV_LevelEditorCentral.current_undoSystem.SetStabilizerMode(false);
        // Paint and nature release any grab and clear the selection with false, so no undo step is
        // recorded for it.
        central.blockGrab.ForceRelease();
        central.selection.DeselectAllBlocks(false, null);
        DisableAllTools();
        central.menu_paintTool.SetActive(true);
        RecolorButtons();

        // Just in case they switched to another tool and got back here again
        if (PaintPreview.paintMode != PaintPreview.PaintModes.none) {
            central.paintStuff.paintPreview.ResetView();
        }
    }
    public void EnableNatureGun() {
        if (currentTool != 3) button_nature_gun.obj["highlight"].GetComponent<Animation>().Play();
        
        currentTool = 3;
        LEV_LevelEditorCentral.current_activeTool = LEV_LevelEditorCentral.Tool.nature;
        LEV_LevelEditorCentral.current_undoSystem.SetStabilizerMode(false);
        central.blockGrab.ForceRelease();
        central.selection.DeselectAllBlocks(false, null);
        DisableAllTools();
        central.menu_natureTool.SetActive(true);
        RecolorButtons();
        ResetPaintTool();
    }
    public void EnableSavePanel() {
        // OpenSaveMenu runs before DisableAllTools hides menu_save and before the line below shows
        // it again; EnableLoadPanel uses the same order.
        central.mySave.OpenSaveMenu();
        
        currentTool = 4;
        LEV_LevelEditorCentral.current_activeTool = LEV_LevelEditorCentral.Tool.none;
        LEV_LevelEditorCentral.current_undoSystem.SetStabilizerMode(false);
        DisableAllTools();
        central.menu_save.SetActive(true);
        RecolorButtons();
        ResetPaintTool();
    }
    public void EnableLoadPanel() {
        central.myLoad.OpenLoadMenu();

        currentTool = 5;
        LEV_LevelEditorCentral.current_activeTool = LEV_LevelEditorCentral.Tool.none;
        LEV_LevelEditorCentral.current_undoSystem.SetStabilizerMode(false);
        DisableAllTools();
        central.menu_load.SetActive(true);
        RecolorButtons();
        ResetPaintTool();
    }
    
    /// <summary>
    /// Every button is cleared first, so at most one stays flagged; codes outside these cases, such
    /// as 0, flag none.
    /// </summary>
    public void RecolorButtons() {
        button_edit.recolor = false;
        button_paint.recolor = false;
        button_nature_gun.recolor = false;
        button_settings.recolor = false;
        button_save.recolor = false;
        button_load.recolor = false;

        switch (currentTool) {
            case 1:
                button_edit.recolor = true;
                break;
            case 2:
                button_paint.recolor = true;
                break;
            case 3:
                button_nature_gun.recolor = true;
                break;
            case 6:
                button_settings.recolor = true;
                break;
            case 4:
                button_save.recolor = true;
                break;
            case 5:
                button_load.recolor = true;
                break;
            default:
                break;
        }
    }
    
    /// <summary>
    /// Also resets the inspector title to "Inspector", which any tool switch passes through.
    /// </summary>
    public void DisableAllTools() {
        central.menu_settings.SetActive(false);
        central.menu_save.SetActive(false);
        central.menu_load.SetActive(false);
        central.menu_paintTool.SetActive(false);
        central.menu_editTool.SetActive(false);
        central.menu_natureTool.SetActive(false);
        inspectorTitle.text = "Inspector";

    }


    /// <summary>
    /// When a LevelLoaderManager instance exists, its pause menu is used; otherwise central's own
    /// pause menu is used. Either way the menu is activated before test is called with the quit
    /// flag.
    /// </summary>
    public void tg(bool quit) {
        if (LevelLoaderManager.Instance == null) {
            central.central_pause.gameObject.SetActive(true);
            central.central_pause.test(quit);
        } else {
            LevelLoaderManager.Instance.PauseMenu.gameObject.SetActive(true);
            LevelLoaderManager.Instance.PauseMenu.test(quit);
        }
    }
}
