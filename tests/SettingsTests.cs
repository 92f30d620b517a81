/*
 * Reaches the settings screen from the main menu with three left steps and Return, then works its
 * rows by clicking named buttons and reads them back through their components. SettingsScreenTest
 * keeps that route and the Row lookup for its subclasses.
 */
using System.IO;
using System.Linq;
using Start;
using UnityEngine;
using Xunit;

// The main menu's settings position, zoomed in: the settings screen with its rows.
public abstract class SettingsScreenTest : GameTest
{
    protected static SettingsUI StartToSettings()
    {
        StartToMainMenu();
        for (int i = 0; i < 3; i++)
        {
            // Each step waits 1.5 s so the move ends before the next key.
            Line("LeftArrow");
            Run(1.5f);
        }
        Line("Return");
        Run(1.5f);
        return Object.FindObjectOfType<SettingsUI>();
    }

    /// <summary>
    /// Rows are matched by GameObject name, for example "Music Volume"; First throws if no row has
    /// that name.
    /// </summary>
    protected static T Row<T>(string name) where T : Component => Object.FindObjectsOfType<T>().First(row => row.name == name);
}

public class SettingsTests : SettingsScreenTest
{
    [Fact]
    public void SettingsChangedOnTheirRowsAreAppliedSavedAndReadBackByANewStart()
    {
        StartToSettings();
        Line("click Music Volume -");
        Line("click Music Volume -");
        Line("click Motion Blur");
        // Resolution minus steps from 1920 × 1080 down to 1600 × 900, but the screen only changes
        // on Apply, and Accept then writes config.ini.
        Line("click Resolution -");
        Line("click Resolution Apply");
        Line("click Accept");
        Assert.Equal(0.8f, AudioConstants.instance.MusicVolume.value, 3);
        Assert.Equal(1600, Screen.width);
        Assert.True(File.Exists(Path.Combine(dataPath, "saves", "config.ini")));

        Restart();
        StartToSettings();
        Assert.Equal(1600, Screen.width);
        // The value is shown with two decimals and a comma, as "0,80".
        Assert.Equal("0,80", Row<SliderSettingElement>("Music Volume").ValueText.text);
        Assert.True(Row<ToggleSettingElement>("Motion Blur").IsOn);
        Assert.Equal("1600 x 900", Row<ListValueSettingElement>("Resolution").ValueText.text);
        Assert.Contains("Value \"0,80\"", HostConsole.Screen());
    }

    [Fact]
    public void ANewResolutionNotAcceptedInTimeGoesBack()
    {
        SettingsUI settings = StartToSettings();
        Line("click Resolution -");
        Line("click Resolution Apply");
        Assert.Equal(1600, Screen.width);
        Assert.True(settings.resolutionPopup.gameObject.activeSelf);

        // Sixteen seconds outlasts the popup's confirm window, so the width and the row both
        // return to 1920.
        Run(16f);
        Assert.False(settings.resolutionPopup.gameObject.activeSelf);
        Assert.Equal(1920, Screen.width);
        Assert.Equal("1920 x 1080", Row<ListValueSettingElement>("Resolution").ValueText.text);
    }

    [Fact]
    public void AChosenLanguageFileTranslatesTheTextsAndALineWithoutTranslationKeepsItsKey()
    {
        Directory.CreateDirectory(Path.Combine(dataPath, "Languages"));
        // Three lines: a quoted translation, a quoted empty translation, and an unquoted pair.
        File.WriteAllText(Path.Combine(dataPath, "Languages", "nl.csv"), "\"Sound\",\"Geluid\"\n\"Music Volume\",\"\"\nLanguage,Taal\n");
        StartToSettings();
        Assert.Equal("Sound", Row<ToggleSettingElement>("Sound").Label.text);

        // Language plus steps to nl, the only file in Languages, and retranslates the rows at
        // once; the empty translation keeps its key, "Music Volume".
        Line("click Language +");
        Assert.Equal("Geluid", Row<ToggleSettingElement>("Sound").Label.text);
        Assert.Equal("Music Volume", Row<SliderSettingElement>("Music Volume").Label.text);

        Restart();
        StartToSettings();
        Assert.Equal("nl", Row<ListValueSettingElement>("Language").ValueText.text);
        Assert.Contains("Text \"Geluid\"", HostConsole.Screen());
    }
}
