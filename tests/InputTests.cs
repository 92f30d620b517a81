using Rewired;
using Start;
using UnityEngine;
using Xunit;

// The controls screen, opened from the settings: a row an action, clicked, then the new key pressed.
public class InputTests : SettingsScreenTest
{
    [Fact]
    public void ARebindOnTheControlsScreenReachesTheRacesActionAfterANewStart()
    {
        StartToSettings();
        Line("click Controls");
        Assert.Equal("KeyR", Row<InputSettingElement>("Reset").BindedInputsText.text);
        Line("click Reset");
        Line("K");
        Assert.Equal("KeyK", Row<InputSettingElement>("Reset").BindedInputsText.text);

        ResetIsOnlyOnAfterANewStart(KeyCode.K, KeyCode.R);
    }

    [Fact]
    public void TheRacesHintNamesTheKeyThatResetIsBoundTo()
    {
        WriteFreeplayLevel(LevelLoader.LevelsFolder);
        StartToSettings();
        Line("click Controls");
        Line("click Reset");
        Line("G");
        // Back out of the controls and the settings, then to Play and its freeplay.
        foreach (string line in new[] { "Escape", "Escape", "Escape", "RightArrow", "RightArrow", "RightArrow", "Return" })
        {
            Line(line);
            Run(1.5f);
        }
        Line("click Freeplay");
        Assert.True(Frames.RunUntil(() => ActiveScene == RaceScene.Name && GameMaster.instance != null && GameMaster.instance.statesScript.state == GameMaster.State.Go, 600));
        Assert.Contains("PressToKill \"Hold G to be ready!\"", HostConsole.Screen());
    }

    [Fact]
    public void ResetDefaultsBringsTheDefaultKeyBackAndKeepsIt()
    {
        StartToSettings();
        Line("click Controls");
        Line("click Reset");
        Line("K");
        Line("click ResetDefaults");
        Assert.Equal("KeyR", Row<InputSettingElement>("Reset").BindedInputsText.text);

        ResetIsOnlyOnAfterANewStart(KeyCode.R, KeyCode.K);
    }

    [Theory]
    [InlineData("Cancel", false, true)]
    [InlineData("Replace", true, false)]
    [InlineData("Add", true, true)]
    public void AKeyBoundToAnotherActionGoesAsTheConflictPopupAnswers(string answer, bool reset, bool armsUp)
    {
        InputBindingUI controls = StartToSettings().inputBindingUI;
        Line("click Controls");
        Line("click Reset");
        Line("W");
        Assert.True(controls.ConflictPopup.gameObject.activeSelf);

        Line("click " + answer);
        Assert.False(controls.ConflictPopup.gameObject.activeSelf);
        GameplayManager.StartRun();
        Input.SetKey(KeyCode.W, true);
        Frames.Step();
        Player player = Assets.Player.InputPlayer;
        Assert.Equal(reset, player.GetButtonDown(RewiredConsts.Action.Gameplay_Reset));
        Assert.Equal(armsUp, player.GetButtonDown(RewiredConsts.Action.Gameplay_ArmsUp));
    }

    // After a new start and into a run, the race's Reset action is on the key bound to it and not on the other.
    static void ResetIsOnlyOnAfterANewStart(KeyCode bound, KeyCode other)
    {
        Restart();
        StartToMainMenu();
        GameplayManager.StartRun();
        Assert.False(Press(other, RewiredConsts.Action.Gameplay_Reset));
        Assert.True(Press(bound, RewiredConsts.Action.Gameplay_Reset));
    }

    // The key held for a frame: whether the action is pressed then, as the race's scripts read it.
    static bool Press(KeyCode key, int actionId)
    {
        Input.SetKey(key, true);
        Frames.Step();
        bool pressed = Assets.Player.InputPlayer.GetButtonDown(actionId);
        Input.SetKey(key, false);
        Frames.Step();
        return pressed;
    }
}
