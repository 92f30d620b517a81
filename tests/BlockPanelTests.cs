using System.Linq;
using Start;
using UnityEngine;
using Xunit;

// The level editor's further block panels: the force blocks and the trasher, whose panels' values go with the level
// into the race; the lights; the gift and the sunflower.
public class BlockPanelTests : GameTest
{
    LEV_LevelEditorCentral central;

    BlockProperties Place(string block, Vector3 ground)
    {
        MouseAt(central.cam, ground);
        Line("click " + block);
        return central.selection.list.Single();
    }

    static T Raced<T>(string name) where T : Component => GameObject.Find(name + "(Clone)").GetComponent<T>();

    // A fan, a slowster, a trasher and a checkpoint state block set through their panels in the editor race with those
    // values: the race's blocks are the editor's by their ids.
    [Fact]
    public void TheFanSlowsterAndTrasherRaceWithTheValuesOfTheirPanels()
    {
        central = StartToEditor();
        Place("Start", new Vector3(0f, 0f, -8f));
        BlockProperties fan = Place("Fan", new Vector3(-8f, 0f, 0f));
        Line("click Force Plus");
        Line("click Range Minus");
        Assert.Contains("Number \"70\"", HostConsole.Screen());
        Assert.Equal(70f, fan.GetComponent<Fan>().fan_force);
        Assert.Equal(new Vector3(4f, 15f, 4f), fan.GetComponent<BoxCollider>().size);
        Assert.True(fan.transform.Find("RangeTop").gameObject.activeSelf);
        Place("Slowster", new Vector3(0f, 0f, 8f));
        Line("click Top speed Minus");
        Line("click Slow soapboxes");
        Line("click Slow objects");
        Place("Trasher", new Vector3(8f, 0f, 0f));
        Line("click Particles");
        Assert.False(central.blocks.Last().transform.Find("Glow").gameObject.activeSelf);
        Place("StateBlock", new Vector3(0f, 0f, 16f));
        Line("click Act as checkpoint");

        Line("click TestMap");
        Assert.True(Frames.RunUntil(() => ActiveScene == RaceScene.Name && GameMaster.instance != null && GameMaster.instance.levelScriptableObject.GetChildCount() == 5, 300));
        Assert.Equal(1, GameMaster.instance.GetCheckpointCount());
        Assert.Equal(70f, Raced<Fan>("Fan").fan_force);
        Assert.Equal(15f, Raced<Fan>("Fan").range_float);
        Assert.False(Raced<Fan>("Fan").transform.Find("RangeTop").gameObject.activeSelf);
        Slowster slowster = Raced<Slowster>("Slowster");
        Assert.Equal((40f, false, true), (slowster.top_speed, slowster.affectZeepkists, slowster.affectObjects));
        Assert.False(Raced<Trasher>("Trasher").transform.Find("Glow").gameObject.activeSelf);

        // The slowster no longer slows soapboxes; the trasher wrecks the soapbox without its poof.
        Rigidbody body = Object.FindObjectOfType<New_ControlCar>().rb;
        Assert.True(Frames.RunUntil(() => GameMaster.instance.statesScript.state == GameMaster.State.Go, 300));
        body.velocity = new Vector3(0f, 0f, 20f);
        Line("touch Slowster(Clone)");
        Assert.Equal(20f, body.velocity.z);
        Line("touch Trasher(Clone)");
        Assert.True(body.GetComponent<New_ControlCar>().dead);
        Assert.False(Raced<Trasher>("Trasher").poofParticles.isPlaying);
    }

    // The lamp's light takes its colour, saturation, brightness and volumetric light from its panel; the street lamp
    // shines only when always on, as the street lamps are off in the settings; the gift shows its type by name and
    // the editor's marker takes its material; the monorail shows the train of its colour only. All of it stays through
    // a save and load.
    [Fact]
    public void TheLightsGiftAndMonorailTakeTheirPanelsValuesAndKeepThemThroughASaveAndLoad()
    {
        central = StartToEditor();
        Place("Lamp", new Vector3(-6f, 0f, 0f));
        for (int i = 0; i < 6; i++) Line("click Light colour Plus");
        for (int i = 0; i < 10; i++) Line("click Saturation Plus");
        Line("click Brightness Plus");
        Line("click Volumetric");
        Place("StreetLamp", new Vector3(0f, 0f, 0f));
        Assert.False(central.blocks.Last().GetComponentInChildren<Light>().enabled);
        Line("click Always on");
        Place("Gift", new Vector3(6f, 0f, 0f));
        Assert.Contains("Number \"Zeeprooms\"", HostConsole.Screen());
        Line("click Gift type Minus");
        Assert.Contains("Number \"Red\"", HostConsole.Screen());
        Place("Monorail", new Vector3(0f, 0f, 8f));
        Line("click Train colour Plus");

        Line("click Save");
        SaveOrLoad("Levels/Lights");
        Line("click Load");
        SaveOrLoad("Levels/Lights.json");
        BlockProperties lamp = central.blocks.Single(b => b.name.StartsWith("Lamp"));
        Light light = lamp.GetComponentInChildren<Light>();
        Assert.Equal((0f, 1f, 0f), (Mathf.Round(light.color.r * 100f) / 100f, light.color.g, Mathf.Round(light.color.b * 100f) / 100f));
        Assert.Equal(1.5f, light.intensity);
        Assert.True(lamp.GetComponentInChildren<HxVolumetricLight>().enabled);
        Assert.True(central.blocks.Single(b => b.name.StartsWith("StreetLamp")).GetComponentInChildren<Light>().enabled);
        BlockProperties gift = central.blocks.Single(b => b.name.StartsWith("Gift"));
        Assert.Equal(GiftsManager.GiftType.Red, (GiftsManager.GiftType)gift.GetComponent<CosmeticGiftManager>().giftType);
        Assert.Equal("GiftRed", gift.transform.Find("GiftMarker").GetComponent<MeshRenderer>().sharedMaterial.name);
        Transform monorail = central.blocks.Single(b => b.name.StartsWith("Monorail")).transform;
        Assert.Equal(new[] { "Inspector", "TrainBlue" }, monorail.Cast<Transform>().Where(part => part.gameObject.activeSelf).Select(part => part.name));
    }

    // The file name typed into the open save or load panel, then confirmed.
    static void SaveOrLoad(string fileName)
    {
        Line("type FileName " + fileName);
        Line("click SaveLoadFile");
        Line("click ConfirmYes");
        Line("click ExitSaveMenu");
    }

    // The sunflower's head faces the sun while the sky has one; under a night sky it hangs, unless it is always on.
    // The skybox tool reloads the level as it opens and closes: the reloaded sunflowers follow the sky.
    [Fact]
    public void TheSunflowerFollowsTheSkyboxsSun()
    {
        central = StartToEditor();
        Transform Head() => central.blocks.Single().transform.Find("Head");
        Place("Sunflower", Vector3.zero);
        Vector3 toDaySun = -central.skybox.sun.transform.forward;
        Assert.True((Head().forward - toDaySun).magnitude < 0.01f);

        Line("click SettingsTool");
        Line("click SkyboxEditor");
        for (int i = 0; i < 3; i++) Line("click EnumNext");
        Frames.Step();
        Assert.True((Head().forward - Vector3.down).magnitude < 0.01f);
        Line("click CloseSkyboxTool");
        Assert.True((Head().forward - Vector3.down).magnitude < 0.01f);
        Vector3 flower = central.blocks.Single().transform.position;
        MouseAt(central.cam, flower, "left");
        MouseAt(central.cam, flower);
        Line("click Always on");
        Vector3 toNightSun = -central.skybox.sun.transform.forward;
        Assert.NotEqual(toDaySun, toNightSun);
        Assert.True((Head().forward - toNightSun).magnitude < 0.01f);
    }
}
