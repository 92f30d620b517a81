/*
 * Switches the level editor between the edit and paint tools, opens the save and load dialog in a
 * chosen mode, and returns to the main menu. Start looks among objects tagged "DragDropGUI" for
 * ones named "EditTool" and "PaintTool"; when found, their components replace the references set
 * in the inspector.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SwitchEditorTool : MonoBehaviour {

    public MoveCamera moveCameraScript;
    public EditObjects editTool;
    public PaintObjects paintTool;
    public Button editToolButton;
    public Button paintToolButton;
    public Button saveButton;
    public Button loadButton;

    public Color regularButtonColor;
    public Color selectedButtonColor;

    public SaveLoadPanel saveScript;
    public GameObject savePanel;

    // Use this for initialization
    void Start () {
        GameObject[] gUIs = GameObject.FindGameObjectsWithTag("DragDropGUI");
        for (int i = 0; i < gUIs.Length; i++)
        {
            if (gUIs[i].name == "EditTool")
            {
                editTool = gUIs[i].GetComponent<EditObjects>();
            }
            if (gUIs[i].name == "PaintTool")
            {
                paintTool = gUIs[i].GetComponent<PaintObjects>();
            }
        }
    }

    public void LoadMainMenu()
    {
        Loader.Load(Loader.Scene.Main_Menu);
    }

    public void EnableSaveDialog(bool whoot)
    {
        // The panel is activated first, and then Save1orLoad0 sets its captions. true gives save
        // mode and false gives load mode.
        savePanel.SetActive(true);
        saveScript.Save1orLoad0(whoot);
    }

    public void DeselectAllButtons()
    {
        editToolButton.GetComponentInChildren<Image>().color = regularButtonColor;
        paintToolButton.GetComponentInChildren<Image>().color = regularButtonColor;
    }

    public void PressEditToolButton()
    {
        {
            // The camera's paint-mode flag changes together with the tool swap. After either
            // press, exactly one of the two tool objects is active.
            moveCameraScript.inPaintMode = false;
            paintTool.gameObject.SetActive(false);
            editTool.gameObject.SetActive(true);
        }
    }

    public void PressPaintToolButton()
    {
        {
            moveCameraScript.inPaintMode = true;
            editTool.gameObject.SetActive(false);
            paintTool.gameObject.SetActive(true);
        }
    }

    void Update () {
        
    }
}
