using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Rewired;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InputTests : IDisposable
{
    readonly string dataPath = Path.Combine(Path.GetTempPath(), "input-tests-" + Guid.NewGuid().ToString("N"));
    InputBindingUI screen;
    InputActionScriptableObject resetAction;
    InputActionScriptableObject armsUpAction;
    ActionReader resetReader;
    ActionReader armsUpReader;

    public InputTests()
    {
        Directory.CreateDirectory(dataPath);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
        Frames.Reset();
        ReInput.Reset();
    }

    public void Dispose()
    {
        ReInput.Reset();
        Frames.Reset();
        Directory.Delete(dataPath, true);
    }

    [Fact]
    public void APressedKeyReachesItsActionForTheGame()
    {
        StartScene();
        GameplayManager.StartRun();

        Assert.Equal(1, Press(KeyCode.R, resetReader));
        Assert.Equal(0, armsUpReader.Presses);
        Assert.Equal(1, Press(KeyCode.W, armsUpReader));
    }

    [Fact]
    public void ARebindingFromTheBindingsScreenComesBackAfterARestart()
    {
        StartScene();
        screen.Open();
        Rebind(resetAction.ID, KeyCode.K);
        Assert.EndsWith("K", Row(resetAction.ID).BindedInputsText.text);

        ReInput.Reset();
        Frames.Reset();
        StartScene();
        GameplayManager.StartRun();

        Assert.Equal(0, Press(KeyCode.R, resetReader));
        Assert.Equal(1, Press(KeyCode.K, resetReader));
    }

    [Theory]
    [InlineData("Cancel", 0, 1)]
    [InlineData("Replace", 1, 0)]
    [InlineData("Add", 1, 1)]
    public void AKeyBoundToAnotherActionGoesAsTheConflictPopupAnswers(string answer, int resetPresses, int armsUpPresses)
    {
        StartScene();
        screen.Open();
        Rebind(resetAction.ID, KeyCode.W);
        Assert.True(screen.ConflictPopup.gameObject.activeSelf);

        if (answer == "Cancel") screen.ConflictPopup.Cancel();
        if (answer == "Replace") screen.ConflictPopup.Replace();
        if (answer == "Add") screen.ConflictPopup.Add();
        Frames.Step();
        Assert.False(screen.ConflictPopup.gameObject.activeSelf);

        GameplayManager.StartRun();
        Press(KeyCode.W, resetReader);
        Assert.Equal(resetPresses, resetReader.Presses);
        Assert.Equal(armsUpPresses, armsUpReader.Presses);
    }

    // What the scene and its assets hold: the user data store, the input register with the player and
    // two of its gameplay actions, the bindings screen, and two scripts that read the actions.
    void StartScene()
    {
        var store = new GameObject("Rewired Input Manager").AddComponent<UserDataStore_Zeepkist>();
        store.saveFolder = Application.persistentDataPath + "/";

        var player = ScriptableObject.CreateInstance<InputPlayerScriptableObject>();
        player.ID = 0;
        player.PlayerName = "Player 1";
        player.Menu = KeyboardMap(1);
        player.Gameplay = KeyboardMap(2);
        player.Online = KeyboardMap(3);
        player.Spectate = KeyboardMap(4);
        player.PlayerController = new GameObject("Soapbox").AddComponent<PlayerController>();
        resetAction = Action(player, 5, "Reset");
        armsUpAction = Action(player, 79, "ArmsUp");
        player.InputActions = new List<InputActionScriptableObject> { resetAction, armsUpAction };

        var register = new GameObject("InputRegister");
        register.SetActive(false);
        register.AddComponent<InputRegister>().Inputs = new List<InputPlayerScriptableObject> { player };
        register.SetActive(true);
        resetReader = new GameObject("ResetReader").AddComponent<ActionReader>();
        resetReader.Action = resetAction;
        armsUpReader = new GameObject("ArmsUpReader").AddComponent<ActionReader>();
        armsUpReader.Action = armsUpAction;

        screen = BindingsScreen(player);
        Frames.Step();
    }

    static InputBindingUI BindingsScreen(InputPlayerScriptableObject player)
    {
        var root = new GameObject("InputBindingUI", typeof(RectTransform));
        root.SetActive(false);
        var screen = root.AddComponent<InputBindingUI>();
        screen.Players = new[] { player };
        screen.PlayerManager = new GameObject("PlayerManager").AddComponent<PlayerManager>();
        screen.SettingsTitle = Text(root.transform);
        var list = Child(root.transform, "List");
        screen.InputBindingScroll = list.gameObject.AddComponent<ScrollRect>();

        var header = Child(list, "Header").gameObject.AddComponent<HeaderSettingElement>();
        header.Text = Text(header.transform);
        header.gameObject.SetActive(false);
        screen.HeaderElement = header;

        var row = Child(list, "InputElement").gameObject.AddComponent<InputSettingElement>();
        row.Label = Text(row.transform);
        row.BindedInputsText = Text(row.transform);
        var button = row.gameObject.AddComponent<GenericButton>();
        button.buttonImage = row.gameObject.AddComponent<Image>();
        button.buttonText = row.Label;
        row.gameObject.SetActive(false);
        screen.InputElement = row;
        screen.DoubleInputElement = Child(list, "DoubleInputElement").gameObject.AddComponent<DoubleInputSettingElement>();

        var bindingPopup = Child(root.transform, "BindingPopup").gameObject.AddComponent<BindingPopup>();
        bindingPopup.Controller = Text(bindingPopup.transform);
        bindingPopup.Type = Text(bindingPopup.transform);
        bindingPopup.Action = Text(bindingPopup.transform);
        bindingPopup.Timer = Text(bindingPopup.transform);
        bindingPopup.ModifierInfo = Child(bindingPopup.transform, "ModifierInfo").gameObject;
        bindingPopup.gameObject.SetActive(false);
        screen.BindingPopup = bindingPopup;

        var conflictPopup = Child(root.transform, "ConflictPopup").gameObject.AddComponent<ConflictPopup>();
        conflictPopup.ConflictText = Text(conflictPopup.transform);
        conflictPopup.ControllerName = Text(conflictPopup.transform);
        conflictPopup.ReplaceButton = Child(conflictPopup.transform, "Replace").gameObject;
        conflictPopup.gameObject.SetActive(false);
        screen.ConflictPopup = conflictPopup;

        root.SetActive(true);
        return screen;
    }

    // Clicks the action's row on the bindings screen, then presses the new key while it listens.
    void Rebind(int actionId, KeyCode key)
    {
        Row(actionId).GetComponentInChildren<GenericButton>().onClick.Invoke();
        Frames.Step();
        Assert.True(screen.BindingPopup.gameObject.activeSelf);
        Input.SetKey(key, true);
        Frames.Step();
        Input.SetKey(key, false);
        Frames.Step();
    }

    InputSettingElement Row(int actionId) =>
        screen.ItemRects.Select(rect => rect.GetComponent<InputSettingElement>()).First(row => row != null && row.Action.id == actionId);

    static int Press(KeyCode key, ActionReader reader)
    {
        int before = reader.Presses;
        Input.SetKey(key, true);
        Frames.Step();
        Input.SetKey(key, false);
        Frames.Step();
        return reader.Presses - before;
    }

    static ControllerMap KeyboardMap(int categoryId) =>
        ReInput.mapping.GetControllerMapInstance(new ControllerIdentifier { controllerType = ControllerType.Keyboard }, categoryId, 0);

    static InputActionScriptableObject Action(InputPlayerScriptableObject player, int id, string name)
    {
        var action = ScriptableObject.CreateInstance<InputActionScriptableObject>();
        action.ID = id;
        action.CategoryID = 2;
        action.Name = name;
        action.UseAsButton = true;
        action.Player = player;
        return action;
    }

    static Transform Child(Transform parent, string name)
    {
        var child = new GameObject(name, typeof(RectTransform));
        child.transform.SetParent(parent, false);
        return child.transform;
    }

    static TMP_Text Text(Transform parent) => Child(parent, "Text").gameObject.AddComponent<TextMeshProUGUI>();

    // Counts the frames on which the action is pressed, as the game's scripts read it in Update.
    public class ActionReader : MonoBehaviour
    {
        public InputActionScriptableObject Action;
        public int Presses;

        public void Update()
        {
            if (Action.GetPressed())
            {
                Presses++;
            }
        }
    }
}
