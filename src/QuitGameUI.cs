/*
 * QuitGame calls Application.Quit, which the Unity editor ignores.
 */
using UnityEngine;

public class QuitGameUI : BaseUI
{
    public void QuitGame()  { Application.Quit(); }
}
