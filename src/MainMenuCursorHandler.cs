/*
 * Draws a custom sprite cursor that follows the mouse and swaps between regular, hover and click
 * textures. Start hides the system cursor. Update moves the sprite, shows the click texture on
 * press and the hover texture on release, in both cases only while hover is set. MouseEnter and
 * MouseExit swap hover and regular textures when no press is held.
 */
using UnityEngine;

public class MainMenuCursorHandler : MonoBehaviour
{
    public bool allowControl;
    public bool pressed;
    public bool hover;
    private bool controllerHeld;
    public Texture2D regularC;
    public Texture2D hoverC;
    public Texture2D clickC;

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool GetPressed()
    {
        // A controller press counts when the Rewired primary action value is above zero.
        return Rewired_UI.GetPrimaryActionButton() > 0;
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
    {
        Cursor.visible = false;
        hover = true;
        
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Update()
    {
        // Shifts the mouse position left by 30 and down by the screen height, so y runs from
        // -Screen.height at the bottom of the screen to 0 at the top.
        transform.position = new Vector3(Input.mousePosition.x - 30, 
            Input.mousePosition.y - Screen.height);

        // A controller press counts only when allowControl is set, and no press registers while
        // the window is scaling.
        if ((Input.GetMouseButtonDown(0) || allowControl && GetPressed()) && 
            !Settings.IsScalingWindow())
        {
            if (hover)
            {
                // Each swap creates a new Sprite from the whole texture, pivoted at its top-left,
                // and doubles the scale.
                GetComponent<SpriteRenderer>().sprite = 
                    Sprite.Create(clickC,
                    new Rect(0f, 0f, clickC.width,
                    clickC.height), new Vector2(0f, 1f));
                GetComponent<SpriteRenderer>().transform.localScale = new Vector3(2f, 2f, 0f);
            }
            pressed = true;
        }
        // controllerHeld keeps last frame's controller state, so a release is detected on the
        // first frame the button reads as up.
        bool controllerNow = allowControl && GetPressed();
        if (Input.GetMouseButtonUp(0) || controllerHeld && !controllerNow)
        {
            if (hover)
            {
                GetComponent<SpriteRenderer>().sprite = 
                    Sprite.Create(hoverC, new Rect(0f, 0f, hoverC.width, 
                    hoverC.height), new Vector2(0f, 1f));
                GetComponent<SpriteRenderer>().transform.localScale = new Vector3(2f, 2f, 0f);
            }
            pressed = false;
        }
        controllerHeld = controllerNow;
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void MouseEnter()
    {
        if (hover)
        {
            return;
        }
        hover = true;
        // While a press is held, the sprite is left unchanged; only the hover flag is updated.
        if (!pressed)
        {
            GetComponent<SpriteRenderer>().sprite = 
                Sprite.Create(hoverC,
                new Rect(0f, 0f, hoverC.width, hoverC.height), 
                new Vector2(0f, 1f));
            GetComponent<SpriteRenderer>().transform.localScale = new Vector3(2f, 2f, 0f);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void MouseExit()
    {
        if (!hover)
        {
            return;
        }
        hover = false;
        if (!pressed)
        {
            GetComponent<SpriteRenderer>().sprite =
                Sprite.Create(regularC,
                new Rect(0f, 0f, regularC.width, regularC.height), new Vector2(0f, 1f));
            GetComponent<SpriteRenderer>().transform.localScale = new Vector3(2f, 2f, 0f);
        }
    }
}
