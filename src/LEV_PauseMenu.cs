/*
 * Shows and hides the editor's pause overlay and passes Escape between it and the settings screen.
 * EnablePauseMenu dampens the music to half of the settings' musicPrev, and DisablePauseMenu
 * dampens it to the full musicPrev. OpenSettings records the settings UI in CurrentOpenSettingsUI.
 * It hides the pause panel through a CanvasGroup instead of deactivating the object, so Update
 * keeps running. Escape then returns to the pause menu once no settings sub-menu is open; with
 * nothing recorded, it closes the pause menu.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class LEV_PauseMenu : MonoBehaviour
{
	public LEV_LevelEditorCentral central;
	public LEV_ReturnToMainMenu mainMenu;
	public SettingsUI SettingsUI;

	[Header("Buttons")] public LEV_CustomButton quitToMenuButton;
	public LEV_CustomButton continueButton;
	public LEV_CustomButton settingsButton;

	public UIManager UIManager;
	public SettingsUI CurrentOpenSettingsUI;
	

	public void Awake()
	{
		central = FindObjectOfType<LEV_LevelEditorCentral>();
		SettingsUI = central.settingsUI;
		mainMenu = FindObjectOfType<LEV_ReturnToMainMenu>();
	}

	public void EnablePauseMenu()
	{
		gameObject.SetActive(true);
		SetPanelVisible(true);
		ReconnectMusicController mc = FindObjectOfType<ReconnectMusicController>();
		if (mc)
			mc.DampenMusic(SettingsUI.musicPrev / 2f);
	}

	// Update is called once per frame
	public void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (CurrentOpenSettingsUI)
			{
				if (!CurrentOpenSettingsUI.IsAnyMenuOpen())
				{
					CurrentOpenSettingsUI.gameObject.SetActive(false);
					EnablePauseMenu();
					// Clearing the record makes the next Escape close the pause menu.
					CurrentOpenSettingsUI = null;
				}
			}
			else
			{
				DisablePauseMenu();
			}
		}
	}

	public void DisablePauseMenu()
	{
		gameObject.SetActive(false);
		ReconnectMusicController mc = FindObjectOfType<ReconnectMusicController>();
		if (mc)
			mc.DampenMusic(SettingsUI.musicPrev);
	}

	public void ExitPauseMenu()
	{
		SettingsUI.DisableSettingsUI();
		gameObject.SetActive(false);
		FindObjectOfType<LEV_SaveLoad>().central.UnlockInput();
	}

	public void OpenSettings()
	{
		
		SettingsUI.EnableSettingsUI();
		SettingsUI.mainMenuSettingsUI.SetActive(false);
		SettingsUI.settingsPausePanel.SetActive(true);

		SettingsUI.settingsUILine.SetActive(false);
		SettingsUI.other.SetActive(true);
		SettingsUI.settingsMenu.SetActive(true);
		SettingsUI.loadStats(true);
		CurrentOpenSettingsUI = SettingsUI;
		
		SetPanelVisible(false);
		FindObjectOfType<UIManager>().DeactivateForSettingsUI(false);
	}

	private void SetPanelVisible(bool visible)
	{
		CanvasGroup group = GetComponent<CanvasGroup>();
		// Without a CanvasGroup the panel is already fully shown, so one is added only when
		// hiding.
		if (!group)
		{
			if (visible)
				return;
			group = gameObject.AddComponent<CanvasGroup>();
		}
		group.alpha = visible ? 1f : 0f;
		group.interactable = visible;
		group.blocksRaycasts = visible;
	}

	/// <summary>
	/// Opens the pause menu; the quit-to-menu button shows only when quitting is allowed.
	/// </summary>
	public void test(bool quit)
	{
		EnablePauseMenu();
		quitToMenuButton.gameObject.SetActive(quit);
	}

	public void QuitToMenu()
	{
		// With false, rt skips deactivating the return-to-menu object and goes straight to showing
		// the main menu and resetting the settings panels.
		mainMenu.rt(false);
	}
}
