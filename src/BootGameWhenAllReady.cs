/*
 * Holds four character-creation slots, a countdown label and a countdown flag, which GetCountdown
 * simply returns.
 */
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class BootGameWhenAllReady : MonoBehaviour
{
    public bool isCountingDown;

    public CreateCharacter P1;
    public CreateCharacter P2;
    public CreateCharacter P3;
    public CreateCharacter P4;

    public TextMeshPro countdownText;

    public bool GetCountdown()
    {
        return isCountingDown;
    }
}
