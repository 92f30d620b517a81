using System.Linq;
using Start;
using UnityEngine;
using Xunit;

// The skybox: chosen and edited in the editor's skybox tool, kept in the level and drawn again when the level loads in
// the editor and the race; the skybox manager's stepping and the reflection resolutions that the settings ask for.
public class SkyboxTests : GameTest
{
    LEV_LevelEditorCentral central;

    public SkyboxTests()
    {
        PlayerManager.testMode = false;
        SkyboxManager.creator.ResetCustomSkyObject();
    }

    public override void Dispose()
    {
        base.Dispose();
        SkyboxManager.creator.ResetCustomSkyObject();
    }

    void StartEditor() => central = StartToEditor();

    static string[] SkyObjects(SkyboxManager skybox) =>
        skybox.skyObjects.Cast<Transform>().Select(t => t.name).ToArray();

    [Fact]
    public void ASkyboxChosenAndASkyObjectChangedInTheToolAreSavedWithTheLevelAndDrawnAgainInTheEditorAndTheRace()
    {
        StartEditor();
        Line("mouse 700 540");
        Line("click Start");
        Line("click SettingsTool");
        Line("click SkyboxEditor");
        // Page 0's profile choice goes round from the first to the last, the custom skybox, which its help text then
        // names; its page adds two sky objects, and the first one's own page changes its type, which gives it a page
        // more. The current object index then chooses the second object, within the list, and its type changes.
        Line("click EnumPrevious");
        Assert.Contains("Text \"Currently active skybox settings: Custom\"", HostConsole.Screen());
        for (int i = 0; i < 8; i++) Line("click NextPage");
        Assert.Contains("Label \"ADD SKY OBJECT\"", HostConsole.Screen());
        Line("click Editor_Button(Clone)");
        Line("click Editor_Button(Clone)");
        Line("click NextPage");
        Line("click EnumNext");
        Assert.Contains("Value \"Type1\"", HostConsole.Screen());
        Assert.Contains("PageText \"0 - Page 10/12\"", HostConsole.Screen());
        Line("type NumberInput 1");
        Assert.Contains("PageText \"1 - Page 10/12\"", HostConsole.Screen());
        Assert.Contains("Value \"Type0\"", HostConsole.Screen());
        Line("type NumberInput 7");
        Line("type NumberInput abc");
        Assert.Contains("NumberInput [input \"1\"]", HostConsole.Screen());
        Line("click EnumNext");
        Assert.Contains("PageText \"1 - Page 10/13\"", HostConsole.Screen());
        Frames.Step();
        Assert.Equal(7, central.skybox.currentSkybox);
        string[] both = { "SkyObjectType1(Clone)", "SkyObjectType1(Clone)" };
        Assert.Equal(both, SkyObjects(central.skybox));
        Line("click Save");
        Line("type FileName Levels/Sky");
        Line("click SaveLoadFile");
        Line("click ConfirmYes");

        Restart();
        SkyboxManager.creator.ResetCustomSkyObject();
        StartEditor();
        Assert.Equal(0, central.skybox.currentSkybox);
        Line("click Load");
        Line("type FileName Levels/Sky.json");
        Line("click SaveLoadFile");
        Line("click ConfirmYes");
        Frames.Step();
        Assert.Equal(7, central.skybox.currentSkybox);
        Assert.Same(central.skybox.profiles[7].skybox, RenderSettings.skybox);
        Assert.Equal(both, SkyObjects(central.skybox));
        Line("click SettingsTool");
        Line("click SkyboxEditor");
        Assert.Contains("Value \"Custom\"", HostConsole.Screen());

        Line("click TestMap");
        Assert.True(Frames.RunUntil(() => ActiveScene == RaceScene.Name && GameMaster.instance != null
            && GameMaster.instance.levelScriptableObject.GetChildCount() == 1, 300));
        SkyboxManager race = GameMaster.instance.GetComponentInChildren<SkyboxManager>();
        Assert.Equal(7, race.currentSkybox);
        Assert.Equal(both, SkyObjects(race));
    }

    [Fact]
    public void SteppingPastTheLastOrTheFirstSkyboxComesRoundToTheOtherEnd()
    {
        StartEditor();
        SkyboxManager skybox = central.skybox;
        int last = skybox.profiles.Count - 1;
        skybox.currentSkybox = last;
        skybox.AdvanceCurrent();
        Assert.Equal(0, skybox.current);
        Assert.Same(skybox.profiles[0].skybox, RenderSettings.skybox);
        skybox.AdvanceCurrent();
        Assert.Equal(1, skybox.current);
        skybox.PreviousCurrent();
        skybox.PreviousCurrent();
        Assert.Equal(last, skybox.current);
        Assert.Same(skybox.profiles[last].skybox, RenderSettings.skybox);
    }

    [Fact]
    public void TheReflectionProbesTakeTheResolutionsThatTheSettingsAskFor()
    {
        StartEditor();
        SkyboxManager skybox = central.skybox;
        GameSettingsScriptableObject settings = PlayerManager.Instance.GameSettings;
        settings.v16_realtime_reflections = true;
        // A setting is a step of 16, 32... 2048, or one of those resolutions itself.
        foreach (var (setting, resolution) in new[] { (0, 16), (3, 128), (7, 2048), (9, 2048), (256, 256), (24, 2048), (4096, 2048) })
        {
            settings.v16_realtime_reflection_resolution = setting;
            settings.v16_baked_reflection_resolution = setting;
            Frames.Step();
            Assert.Equal(resolution, skybox.reflectionProbe_realTime.resolution);
            Assert.Equal(resolution, skybox.reflectionProbe.resolution);
        }
        Assert.True(skybox.reflectionProbe_realTime.enabled);
        Assert.True(skybox.IsPowerOfTwo_2(1f) && skybox.IsPowerOfTwo_2(64f));
        Assert.False(skybox.IsPowerOfTwo_2(0f) || skybox.IsPowerOfTwo_2(0.5f) || skybox.IsPowerOfTwo_2(48f) || skybox.IsPowerOfTwo_2(64.5f));
    }
}
