/*
 * Stores one player's character setup screen: the player selector and player number, text labels,
 * selectable soapbox and hat boxes with highlight materials, a main preview car, smaller preview
 * cars, six menu input actions, and the chosen color, hat and soapbox. There are no methods here.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class CreateCharacter : MonoBehaviour
{
    [Header("References")]
    public PlayerSelect playerSelector;
    public int playerNum;

    public TextMeshPro playerText;
    public TextMeshPro colorText;
    public TextMeshPro soapboxPageText;
    public TextMeshPro hatPageText;
    public TextMeshPro readyText;
    public TextMeshPro cancelText;

    public List<Transform> soapboxBoxes;
    public List<Transform> hatBoxes;
    public List<MeshRenderer> backgrounds;
    public Material highLighted;
    public Material notHighLighted;

    //Model Setup
    public SetupModelCar modelCar;
    public List<SetupModelCar> tinyModelCars;

    public List<Transform> hatContainers;

    //input
    [Header("Inputs")]
    [SerializeField]
    public InputActionScriptableObject MenuDown;

    [SerializeField]
    public InputActionScriptableObject MenuUp;

    [SerializeField]
    public InputActionScriptableObject MenuLeft;

    [SerializeField]
    public InputActionScriptableObject MenuRight;

    [SerializeField]
    public InputActionScriptableObject MenuAccept;

    [SerializeField]
    public InputActionScriptableObject MenuCancel;

    //Hats
    public List<GameObject> hatModels;

    //Cosmetics
    public bool isReady;

    public int playerColor;

    /// <summary>
    /// The hat choice is kept as three separate ints for page, box and item. The soapbox choice
    /// below is kept the same way, and nothing here keeps the three values in step.
    /// </summary>
    public int playerHatPage;
    public int playerHatBox;
    public int playerHat;

    public int playerSoapboxPage;
    public int playerSoapboxBox;
    public int playerSoapbox;

    /// <summary>
    /// The previous soapbox and hat are stored as their own ints, beside the current ones.
    /// </summary>
    public int previousSoapbox;
    public int previousHat;

    //Selector
    public int currentSelection;

    //Model Management
    public bool shouldWeUpdateTheModel;

    //extra
    public bool didWeChangeSoapboxPage;
    public bool didWeChangeHatPage;

    public bool didWeAlreadyUseAdventure;

    public bool awoken;

    public CosmeticWardrobe wardrobe;
}
