/*
 * Drives the game from the title through typed console lines (key names or "click" targets), steps
 * time with Run and reads the screen text from HostConsole. The tests walk the main menu's
 * positions, zoom into one and back, quit, check resting button colours and let the intro play to
 * its end.
 */
using System.Linq;
using Start;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void AKeyOnTheTitleLeadsToTheMainMenuWhereAMoveAndAZoomOpenAPositionsScreenAndQuitEnds()
    {
        MainMenuUI menu = StartToMainMenu();
        Assert.Contains("Current \"Play\"", HostConsole.Screen());

        Line("LeftArrow");
        // Run lets the move settle before the position, label and camera point are checked.
        Run(1.5f);
        Assert.Equal(1, menu.CurrentPosition);
        Assert.Contains("Current \"Level Editor\"", HostConsole.Screen());
        Assert.Equal(menu.PositionCameras[1].points[0].position, menu.transform.position);
        Line("LeftArrow");
        Run(1.5f);
        Line("LeftArrow");
        Run(1.5f);
        // Three left moves reach position 3, whose screen is PositionUIs[3].
        Assert.Contains("Current \"Settings\"", HostConsole.Screen());

        Line("Return");
        Run(1.5f);
        Assert.True(menu.ZoomedIn);
        Assert.True(menu.PositionUIs[3].gameObject.activeInHierarchy);
        Line("Escape");
        Run(1.5f);
        Assert.False(menu.ZoomedIn);
        Assert.False(menu.PositionUIs[3].gameObject.activeInHierarchy);

        bool quit = false;
        Application.quitting += () => quit = true;
        Line("RightArrow");
        Run(1.5f);
        Line("RightArrow");
        Run(1.5f);
        Line("RightArrow");
        Run(1.5f);
        Line("RightArrow");
        Run(1.5f);
        // Four right moves from Settings reach Quit.
        Assert.Contains("Current \"Quit\"", HostConsole.Screen());
        Line("click Quit");
        Assert.True(quit);
    }

    [Fact]
    public void AnEnabledButtonAtRestTakesItsNormalColour()
    {
        StartToMainMenu();
        Line("Return");
        Run(1.5f);
        GenericButton[] resting = Object.FindObjectsOfType<GenericButton>()
            .Where(b => !b.disabled && !b.isSelected && !b.isHover && !b.isClick && b.buttonBehavior != GenericButton.ButtonBehaviorEnum.InputField).ToArray();
        Assert.NotEmpty(resting);
        Assert.All(resting, b => Assert.Equal(Color.white, b.buttonImage.color));
    }

    [Fact]
    public void TheIntroPlaysToItsEndWithoutASecondKeyAndThenLoadsTheMainMenu()
    {
        Scenes.Start();
        Assert.True(Frames.RunUntil(() => ActiveScene == "TitleScreenStart2", 600));
        Line("Space");
        // After 23 seconds the title scene is still loaded, so the main menu comes only when the
        // intro ends.
        Run(23f);
        Assert.Equal("TitleScreenStart2", ActiveScene);
        Assert.True(Frames.RunUntil(() => ActiveScene == "Main_Menu", 600));
    }
}
