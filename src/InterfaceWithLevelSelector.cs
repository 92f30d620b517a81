using UnityEngine;

public class InterfaceWithLevelSelector : MonoBehaviour
{
    [Header("Input")]
    [SerializeField]
    public InputActionGroupScriptableObject MenuUp;
    [SerializeField]
    public InputActionGroupScriptableObject MenuDown;
    [SerializeField]
    public InputActionGroupScriptableObject MenuLeft;
    [SerializeField]
    public InputActionGroupScriptableObject MenuRight;
    [SerializeField]
    public InputActionGroupScriptableObject MenuAccept;
    [SerializeField]
    public InputActionGroupScriptableObject MenuCancel;

    [Header("References")]
    [SerializeField]
    public SelectNextLevelMenu SelectLevelMenu;

    // Start is called before the first frame update
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
    {
        // Search order is this object, then its parents, then its children. The first one found
        // wins.
        SelectLevelMenu = GetComponent<SelectNextLevelMenu>();
        if (SelectLevelMenu == null) // if it can't find it on itself, it will look in its parent
        {
            SelectLevelMenu = 
                gameObject.GetComponentInParent<SelectNextLevelMenu>();

        }
        if (SelectLevelMenu == null) // finally look if it has a child with the component
        {
            SelectLevelMenu =
                gameObject.GetComponentInChildren<SelectNextLevelMenu>();
        }
    }

    // Update is called once per frame
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Update()
    {
        // Up arrow, W or the menu-up action moves the cursor up. If several fire on the same
        // frame, the cursor moves once per input.
        if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W) ||
            MenuUp.GetPressed())
        {
            SelectLevelMenu.public_MoveCursorUp();
        }

        if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S) ||
            MenuDown.GetPressed())
        {
            SelectLevelMenu.public_MoveCursorDown();
        }

        // Left and right reuse the up and down movement.
        if (MenuLeft.GetPressed())
        {
            SelectLevelMenu.public_MoveCursorUp();
        }

        if (MenuRight.GetPressed())
        {
            SelectLevelMenu.public_MoveCursorDown();
        }

        // Accept picks the row under the cursor; cancel goes up a folder.
        if (MenuAccept.GetPressed())
        {
            SelectLevelMenu.public_SelectCurrentCard();
        }

        if (MenuCancel.GetPressed())
        {
            SelectLevelMenu.public_GoUpOneFolder();
        }
    }
}
