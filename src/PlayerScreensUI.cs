/*
 * Places the current player's screen pointer over that player's split-screen area. The screen
 * opens itself in Awake. Start runs Restart, which finds the pause handler by its scene path,
 * takes the player manager for its PlayerUUID and passes the player index to every pointer.
 * Opening, and closing while not paused, anchor that player's pointer by player count and index.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerScreensUI : BaseUI {
    [SerializeField] public List<PlayerScreenPointer> PlayerScreens;
    [SerializeField] public PauseHandler PauseHandler;
    public PlayerManager PlayerManager;

    public override void Awake() {
        base.Awake();
        base.Open();
    }

    public void Start() {
        this.Restart();
    }
    
    public void Restart() {
        // Found by full hierarchy path, so renaming or moving those objects breaks this lookup.
        this.PauseHandler = GameObject.Find("[---INTERFACE---]/PauseHandler").GetComponent<PauseHandler>();
        this.PlayerManager = PlayerManager.Get(this.PauseHandler.PlayerUUID);
        foreach (PlayerScreenPointer playerScreenPointer in this.PlayerScreens) {
            playerScreenPointer.OnRestart(this.PlayerManager.PlayerIndex);
        }
    }
    
    public override void OnOpen() {
        this.DoProperScreenPointerSize(this.PlayerManager.PlayerIndex, this.GetScreen(this.PlayerManager.PlayerIndex));
    }
    
    public override void OnClose() {
        // While paused, the pointer keeps its current anchors on close.
        if (PauseHandler.Get().IsPaused) {
            return;
        }
        this.DoProperScreenPointerSize(this.PlayerManager.PlayerIndex, this.GetScreen(this.PlayerManager.PlayerIndex));
    }
    
    public PlayerScreenPointer GetScreen(int index) {
        // PlayerIndex is used directly as the list position, so the list needs an entry for each
        // index in use.
        return this.PlayerScreens[index];
    }
    
    public void DoProperScreenPointerSize(int playerIndex, PlayerScreenPointer screen) {
        // Up to two players use the full screen. Three split into a top half for player 0 and a
        // bottom half shared by the others. Four or more use quadrants: 0 top left, 1 top right, 2
        // bottom left, 3 bottom right, and higher indices leave the anchors as they were.
        if (PlayerManager.PlayerCount <= 2) {
            screen.ScreenPointer.rectTransform.anchorMin = new Vector2(0f, 0f);
            screen.ScreenPointer.rectTransform.anchorMax = new Vector2(1f, 1f);
            return;
        }
        if (PlayerManager.PlayerCount == 3) {
            if (playerIndex == 0) {
                screen.ScreenPointer.rectTransform.anchorMin = new Vector2(0f, 0.5f);
                screen.ScreenPointer.rectTransform.anchorMax = new Vector2(1f, 1f);
                return;
            }
            screen.ScreenPointer.rectTransform.anchorMin = new Vector2(0f, 0f);
            screen.ScreenPointer.rectTransform.anchorMax = new Vector2(1f, 0.5f);
            return;
        }
        else
        {
            if (playerIndex == 0) {
                screen.ScreenPointer.rectTransform.anchorMin = new Vector2(0f, 0.5f);
                screen.ScreenPointer.rectTransform.anchorMax = new Vector2(0.5f, 1f);
                return;
            }
            if (playerIndex == 1) {
                screen.ScreenPointer.rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
                screen.ScreenPointer.rectTransform.anchorMax = new Vector2(1f, 1f);
                return;
            }
            if (playerIndex == 2) {
                screen.ScreenPointer.rectTransform.anchorMin = new Vector2(0f, 0f);
                screen.ScreenPointer.rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
                return;
            }
            if (playerIndex == 3) {
                screen.ScreenPointer.rectTransform.anchorMin = new Vector2(0.5f, 0f);
                screen.ScreenPointer.rectTransform.anchorMax = new Vector2(1f, 0.5f);
            }
            return;
        }
    }
}
