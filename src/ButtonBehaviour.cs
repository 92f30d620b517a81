/*
 * Keeps a reference to the main menu cursor handler, but both mouse handlers have empty bodies, so
 * hovering this object changes nothing.
 */
using UnityEngine;

public class ButtonBehaviour : MonoBehaviour
{
    public MainMenuCursorHandler handler;

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnMouseEnter()
    {

    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnMouseExit()
    {

    }
}
