/*
 * Holds what a player-select screen works with: a set of input actions, a character and an object
 * per player, a locked colour, soapbox and hat, the player manager and per-player active flags.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Rewired;
using UnityEngine;

public class PlayerSelect : MonoBehaviour
{
    public BootGameWhenAllReady bootScript;

    [Header("Player Inputs")]
    [SerializeField] public List<PlayerInputs> Inputs;
    [SerializeField] public List<CreateCharacter> Players;
    [SerializeField] public List<GameObject> PlayerObjects;

    [Header("Progression Locked Stuff")]
    public CosmeticColor lockedMaterial;
    public Object_Soapbox lockedSoapbox;
    public HatValues lockedHat;

    public PlayerManager PlayerManager;

    public bool[] PlayersActive;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Awake()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RemovePlayer(int playernum)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public PlayerInputs GetInput(int playernum)
    {
        return null;
    }

    /// <summary>
    /// One player's actions: steering left and right, braking, raising the arms and resetting.
    /// </summary>
    [System.Serializable]
    public class PlayerInputs
    {
        public InputActionScriptableObject SteerLeft;
        public InputActionScriptableObject SteerRight;
        public InputActionScriptableObject BreakAction;
        public InputActionScriptableObject ArmsUpAction;
        public InputActionScriptableObject ResetAction;

        public bool AnyDown
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return false; }
        }
    }
}
