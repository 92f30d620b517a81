using TMPro;
using UnityEngine;

public class DrawPlayersIndicator : MonoBehaviour
{
    //Draws the "players have been spotted" message kinda
    //Makes it nice and accurate
    [UnityEngine.SerializeField]
    public TextMeshProUGUI theText;

    /// <summary>
    /// The indicator reflects three settings: drawing other players, their names, and chat.
    /// </summary>
    [UnityEngine.SerializeField]
    public BoolReference DrawOtherPlayers;

    [UnityEngine.SerializeField]
    public BoolReference DrawOtherPlayersNames;

    [UnityEngine.SerializeField]
    public BoolReference ChatEnabled;

    // Update is called once per frame
    void Update()
    {
    }
}
