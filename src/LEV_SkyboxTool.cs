/*
 * Runs the level editor's skybox panel, building its controls page by page into optionPanels and
 * editing the shared SkyboxCreator_DataObject through reflected fields. Pages 0 to 8 have fixed
 * content, and later pages belong to the custom sky objects; DrawOptionPanels walks those objects
 * to find which object and sub-panel the current page shows. A control calls
 * SomeSettingIsAboutToGetChanged when pressed and SomeSettingWasChanged when changed, so saved
 * PlayerPrefs values are compared and the panel is redrawn only on a real change. Update resets
 * the background cameras when the enable-on-start flag flips.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class LEV_SkyboxTool : MonoBehaviour
{
	[Header("Components")]
	public LEV_LevelEditorCentral central;

	/// <summary>
	/// Every Generate method fills these columns. A control's column is its index modulo the column
	/// count, and ClearOptionsPanels empties them all before each redraw.
	/// </summary>
	public List<RectTransform> optionPanels;

	public TextMeshProUGUI pageText;

	public GameObject skyboxGameview;

	public LEV_CustomButton refreshSkyboxButton;

	[Header("Prefabs")]
	public Editor_Inputnumber inputNumberPrefab;

	public Editor_Value valuePrefab;

	public Editor_Enum enumPrefab;

	public Editor_ColorOption colorPrefab;

	public Editor_VectorOption vectorPrefab;

	public Editor_Bool boolPrefab;

	public Editor_Button buttonPrefab;

	public Editor_Button buttonPrefabSmall;

	public Editor_Label titlePrefab;

	public Editor_Label title2Prefab;

	public Editor_Label helpTextPrefab;

	public Editor_Label helpText2Prefab;

	[Header("Other")]
	public bool testBool;

	/// <summary>
	/// Holds the isActiveOnStart value that Update last acted on; a mismatch triggers the
	/// background camera reset.
	/// </summary>
	public bool triggeredReload;

	/// <summary>
	/// Records which source ReloadInternalSettings reapplies: 0 after ResetSkybox, 1 after
	/// LoadSkyboxFromSelectedLevel, 2 after LoadSkybox.
	/// </summary>
	public int internalSkyboxpreset;

	public SkyboxCreator_DataObject localCachedCustomSkybox;

	public bool prevRedrawSetting;

	/// <summary>
	/// Snapshots of the saved profile and custom string. SomeSettingIsAboutToGetChanged fills the
	/// before pair and copies it into the after pair; SomeSettingWasChanged saves, refreshes the
	/// after pair and compares the two.
	/// </summary>
	public int cache_profile_before;

	public int cache_profile_after;

	public string cache_custom_before;

	public string cache_custom_after;

	public int page_before;

	public int page_after;

	public bool lofi_before;

	public bool lofi_after;

	public BindingFlags flags;

	/// <summary>
	/// Zero-based page index, which ClampPages keeps between 0 and adjustedPageCount - 1.
	/// </summary>
	public int currentPage;

	/// <summary>
	/// Fixed page count; adjustedPageCount adds the pages of the custom sky objects to it.
	/// </summary>
	public int pageCount;

	public int adjustedPageCount;

	public void SetCurrentPage(int newPage)
	{
		// The clamp uses adjustedPageCount as last computed, because DrawOptionPanels recounts
		// only after it.
		currentPage = newPage;
		ClampPages();
		DrawOptionPanels();
	}

	/// <summary>
	/// Every read and edit in this tool goes to the skyboxObject held by
	/// SharedAppStorageOnlyUseOnStandaloneApp.instance.
	/// </summary>
	public SkyboxCreator_DataObject skybox => SharedAppStorageOnlyUseOnStandaloneApp.instance.skyboxObject;

	public void Awake()
	{
		flags = BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.Public;
		// The refresh button calls ForceEditing on every SkyboxManager in the scene.
		refreshSkyboxButton.event_Click.AddListener(delegate
		{
			ForceDrawSkybox();
		});
	}

	public void Update()
	{
		// While the creator is off, nothing is checked; a flag change made meanwhile is handled on
		// the first frame after it is enabled again.
		if (!central.skyboxCreatorEnabled)
		{
			return;
		}
		// Each object tagged BackgroundCamera must carry a SkyboxManager. Its manager gets Reset
		// and then Start whenever isActiveOnStart differs from the value last handled.
		if (skybox.isActiveOnStart != triggeredReload)
		{
			GameObject[] backgroundCameras = GameObject.FindGameObjectsWithTag("BackgroundCamera");
			foreach (GameObject backgroundCamera in backgroundCameras)
			{
				backgroundCamera.GetComponent<SkyboxManager>().Reset();
				backgroundCamera.GetComponent<SkyboxManager>().Start();
			}
			triggeredReload = skybox.isActiveOnStart;
		}
		DrawRedrawButton();
	}

	public void ReloadInternalSettings()
	{
		// Reapplies the source chosen last; a value outside 0 to 2 does nothing.
		switch (internalSkyboxpreset)
		{
		case 0:
			ResetSkybox();
			break;
		case 1:
			// Reads the object loader's latestCanonLoadDEBUG, whereas the page-zero button loads
			// from the status window's lastActionLevelDataCopy.
			LoadSkyboxFromSelectedLevel(central.objectLoader.latestCanonLoadDEBUG.ToV15DataJSON().ToJSON());
			break;
		case 2:
			LoadSkybox();
			break;
		}
	}

	public void ResetSkybox()
	{
		internalSkyboxpreset = 0;
		skybox.ResetCustomSkyObject();
		skybox.GetCurrentSkyboxObject().ClearExtraObjects();
		BlockEdit.selected = null;
		DrawOptionPanels();
		// The saved keys are reset too: active, active on start, profile 0 and the profile-0
		// custom string. The level then reloads with the camera left in place.
		PlayerPrefs.SetInt("skyboxEditor_skyboxActive", 1);
		PlayerPrefs.SetInt("skyboxEditor_skyboxActiveOnStart", 1);
		PlayerPrefs.SetInt("skyboxEditor_skyboxProfile", 0);
		PlayerPrefs.SetString("skyboxEditor_skyboxCustom", SkyboxCreator_DataObject.ToRawCustomSkyObjects(0));
		ReloadLevelWithoutMovingCamera();
	}

	public void LoadSkyboxFromSelectedLevel(string leveldata)
	{
		internalSkyboxpreset = 1;
		// The level data is parsed as v15DataJSON and its skybox fields are copied into the shared
		// object before the redraw and reload.
		v15DataJSON skyboxData = leveldata.FromJSON<v15DataJSON>();
		skybox.FromV15DataJSON(skyboxData);
		DrawOptionPanels();
		ReloadLevelWithoutMovingCamera();
	}

	public void LoadSkybox()
	{
		internalSkyboxpreset = 2;
		skybox.FromSkyStringSaved();
		DrawOptionPanels();
		ReloadLevelWithoutMovingCamera();
	}

	public void ReloadLevelWithoutMovingCamera()
	{
		central.ReloadLevel(reloadCameraPosition: false);
	}

	public void SomeSettingIsAboutToGetChanged()
	{
		// After is set equal to before, so the pair reports no change until SomeSettingWasChanged
		// refreshes it.
		cache_profile_before = PlayerPrefs.GetInt("skyboxEditor_skyboxProfile");
		cache_custom_before = PlayerPrefs.GetString("skyboxEditor_skyboxCustom");
		cache_profile_after = cache_profile_before;
		cache_custom_after = cache_custom_before;
	}

	/// <summary>
	/// Saves the tool's state, then reloads from the saved string and redraws only when the saved
	/// profile or the custom data actually changed. This stops the UI from rebuilding on every
	/// change event that alters nothing.
	/// </summary>
	public void SomeSettingWasChanged()
	{
		// The keys are written first and then read back, so the comparison below uses exactly what
		// PlayerPrefs holds.
		PlayerPrefs.SetInt("skyboxEditor_skyboxActiveOnStart", skybox.isActiveOnStart ? 1 : 0);
		PlayerPrefs.SetInt("skyboxEditor_skyboxProfile", skybox.profile);
		PlayerPrefs.SetString("skyboxEditor_skyboxCustom", skybox.ToRawCustomSkyObjects());
		cache_profile_after = PlayerPrefs.GetInt("skyboxEditor_skyboxProfile");
		cache_custom_after = PlayerPrefs.GetString("skyboxEditor_skyboxCustom");
		bool skyboxChanged = false;
		if (cache_profile_before != cache_profile_after)
		{
			skyboxChanged = true;
		}
		if (cache_custom_before != cache_custom_after)
		{
			skyboxChanged = true;
		}
		// Example: a drag that ends on its starting value leaves both pairs equal, so the current
		// controls are kept.
		if (skyboxChanged)
		{
			skybox.FromSkyStringSaved();
			DrawOptionPanels();
		}
	}

	public void EnableSkyboxTool()
	{
		central.skyboxCreatorEnabled = true;
		// Taking the before snapshot right away means the first edit after enabling is compared
		// with the state saved at this moment.
		SomeSettingIsAboutToGetChanged();
		central.objectLoader.SetSkyboxCreatorVisibility(enabled: true);
		PlayerPrefs.SetInt(nameof(central.skyboxCreatorEnabled), 1);
		central.ReloadLevel(reloadCameraPosition: false);
		DrawOptionPanels();
		central.swapToGameviewWindowButton.gameObject.SetActive(value: true);
		// Each enable adds one toggle listener and only DisableSkyboxTool removes them, so enable
		// and disable calls must alternate for one click to toggle once.
		central.swapToGameviewWindowButton.event_Click.AddListener(delegate
		{
			skyboxGameview.SetActive(!skyboxGameview.activeSelf);
		});
	}

	public void DisableSkyboxTool()
	{
		central.skyboxCreatorEnabled = false;
		central.swapToGameviewWindowButton.gameObject.SetActive(value: false);
		// RemoveAllListeners clears every listener on this button, not only the one added in
		// EnableSkyboxTool.
		central.swapToGameviewWindowButton.event_Click.RemoveAllListeners();
		PlayerPrefs.SetInt(nameof(central.skyboxCreatorEnabled), 0);
		SomeSettingIsAboutToGetChanged();
		skybox.ClearSelectedCustomSkyObject();
		central.objectLoader.SetSkyboxCreatorVisibility(enabled: false);
		BlockEdit.selected = null;
		central.ReloadLevel(reloadCameraPosition: false);
	}

	public void NextPage()
	{
		// Stepping past either end clamps back, so the same page redraws instead of wrapping.
		currentPage++;
		ClampPages();
		DrawOptionPanels();
	}

	public void PrevPage()
	{
		currentPage--;
		ClampPages();
		DrawOptionPanels();
	}

	/// <summary>
	/// pageCount is the fixed page count; the custom object pages after it count in
	/// adjustedPageCount, the pages there are. If that is 0 or less, the upper bound drops below 0
	/// and Clamp returns 0.
	/// </summary>
	public void ClampPages()
	{
		currentPage = Mathf.Clamp(currentPage, 0, adjustedPageCount - 1);
	}

	public void AddCustomSkyObject()
	{
		// The count is recomputed at once so that NextPage can reach the new object's pages.
		skybox.skyObjects.Add(new SkyboxCreator_DataObject_SkyObjectSettings());
		CalculateAdjustedPageCount();
		DrawOptionPanels();
	}

	public void RemoveCustomSkyObject()
	{
		if (skybox.skyObjects.Count > 0)
		{
			// Removes the last object whatever customIndex is; an empty list is left unchanged.
			skybox.skyObjects.RemoveAt(skybox.skyObjects.Count - 1);
			CalculateAdjustedPageCount();
			DrawOptionPanels();
		}
	}

	public void ForceDrawSkybox()
	{
		SkyboxManager[] skyboxManagers = UnityEngine.Object.FindObjectsOfType<SkyboxManager>();
		foreach (SkyboxManager skyboxManager in skyboxManagers)
		{
			skyboxManager.ForceEditing();
		}
	}

	public void DrawRedrawButton()
	{
		refreshSkyboxButton.gameObject.SetActive(!skybox.isActiveOnStart);
	}

	public int GetCustomSkyObjectExtraPages()
	{
		// Pages per custom object by skyboxType: type 0 adds 1, types 1, 5, 8 and 11 add 2, types
		// 2, 6, 9 and 10 add 3, and type 3 adds 4. Type 4 adds 6 only when parentObject_Clouds
		// tests true, type 7 adds 3 only when parentObject_Ocean does, and other values add none.
		// Example: one type 1 and one type 3 object add 6 pages.
		int extraPages = 0;
		if (skybox.skyObjects.Count > 0)
		{
			foreach (SkyboxCreator_DataObject_SkyObjectSettings skyObject in skybox.skyObjects)
			{
				if (skyObject.skyboxType == 0)
				{
					extraPages++;
				}
				if (skyObject.skyboxType == 1)
				{
					extraPages += 2;
				}
				if (skyObject.skyboxType == 2)
				{
					extraPages += 3;
				}
				if (skyObject.skyboxType == 3)
				{
					extraPages += 4;
				}
				if (skyObject.skyboxType == 4 && skyObject.parentObject_Clouds)
				{
					extraPages += 6;
				}
				if (skyObject.skyboxType == 5)
				{
					extraPages += 2;
				}
				if (skyObject.skyboxType == 6)
				{
					extraPages += 3;
				}
				if (skyObject.skyboxType == 7 && skyObject.parentObject_Ocean)
				{
					extraPages += 3;
				}
				if (skyObject.skyboxType == 8)
				{
					extraPages += 2;
				}
				if (skyObject.skyboxType == 9)
				{
					extraPages += 3;
				}
				if (skyObject.skyboxType == 10)
				{
					extraPages += 3;
				}
				if (skyObject.skyboxType == 11)
				{
					extraPages += 2;
				}
			}
		}
		return extraPages;
	}

	public void CalculateAdjustedPageCount()
	{
		// Example: pageCount 9 with one type 2 object and one type 0 object gives 9 + 3 + 1 = 13.
		adjustedPageCount = pageCount + GetCustomSkyObjectExtraPages();
	}

	public void DrawOptionPanels()
	{
		// The page is rebuilt from scratch on every call, and the old controls and their listeners
		// go with the destroyed children.
		ClearOptionsPanels();
		CalculateAdjustedPageCount();
		switch (currentPage)
		{
		case 0:
			DrawOptionsPanelPageZero();
			break;
		case 1:
			DrawOptionsPanelPageOne();
			break;
		case 2:
			DrawOptionsPanelPageTwo();
			break;
		case 3:
			DrawOptionsPanelPageThree();
			break;
		case 4:
			DrawOptionsPanelPageFour();
			break;
		case 5:
			DrawOptionsPanelPageFive();
			break;
		case 6:
			DrawOptionsPanelPageSix();
			break;
		case 7:
			DrawOptionsPanelPageSeven();
			break;
		case 8:
			DrawOptionsPanelPageEight();
			break;
		default:
		{
			int page = 9;
			// The walk starts at the selected object, not the first, and numbers that object's
			// first page 9. It then advances page by what each type uses, and the object whose
			// range holds currentPage becomes customIndex and picks the sub-panel. Example:
			// customIndex 0 with two type 0 objects maps page 9 to object 0 sub-panel 0 and page
			// 10 to its sub-panel 1. Page 11 maps to object 1 sub-panel 0 and page 12 to its
			// sub-panel 1.
			for (int i = skybox.customIndex; i < skybox.skyObjects.Count; i++)
			{
				if (currentPage == page)
				{
					skybox.customIndex = i;
					DrawCustomObjectPanel(0);
					break;
				}
				// Each object spends one page on sub-panel 0 before its type's own pages.
				page++;
				if (skybox.skyObjects[i].skyboxType == 0 && currentPage == page)
				{
					skybox.customIndex = i;
					DrawCustomObjectPanel(1);
					break;
				}
				if (skybox.skyObjects[i].skyboxType == 0)
				{
					page++;
				}
				if (skybox.skyObjects[i].skyboxType == 1 && currentPage == page)
				{
					skybox.customIndex = i;
					DrawCustomObjectPanel(2);
					break;
				}
				if (skybox.skyObjects[i].skyboxType == 1)
				{
					page += 2;
				}
				if (skybox.skyObjects[i].skyboxType == 2 && currentPage == page)
				{
					skybox.customIndex = i;
					DrawCustomObjectPanel(3);
					break;
				}
				if (skybox.skyObjects[i].skyboxType == 2)
				{
					page += 3;
				}
				if (skybox.skyObjects[i].skyboxType == 3 && currentPage == page)
				{
					skybox.customIndex = i;
					DrawCustomObjectPanel(4);
					break;
				}
				if (skybox.skyObjects[i].skyboxType == 3)
				{
					page += 4;
				}
				if (skybox.skyObjects[i].skyboxType == 4 && currentPage == page)
				{
					skybox.customIndex = i;
					DrawCustomObjectPanel(5);
					break;
				}
				if (skybox.skyObjects[i].skyboxType == 4)
				{
					page++;
				}
				// Type 4 shows sub-panel 5 on its next page and, only when parentObject_Clouds
				// tests true, sub-panel 6 after that. Type 7 works the same way with
				// parentObject_Ocean and sub-panels 9 and 10.
				if (skybox.skyObjects[i].skyboxType == 4 && skybox.skyObjects[i].parentObject_Clouds && currentPage == page)
				{
					skybox.customIndex = i;
					DrawCustomObjectPanel(6);
					break;
				}
				if (skybox.skyObjects[i].skyboxType == 4 && skybox.skyObjects[i].parentObject_Clouds)
				{
					page += 5;
				}
				if (skybox.skyObjects[i].skyboxType == 5 && currentPage == page)
				{
					skybox.customIndex = i;
					DrawCustomObjectPanel(7);
					break;
				}
				if (skybox.skyObjects[i].skyboxType == 5)
				{
					page += 2;
				}
				if (skybox.skyObjects[i].skyboxType == 6 && currentPage == page)
				{
					skybox.customIndex = i;
					DrawCustomObjectPanel(8);
					break;
				}
				if (skybox.skyObjects[i].skyboxType == 6)
				{
					page += 3;
				}
				if (skybox.skyObjects[i].skyboxType == 7 && currentPage == page)
				{
					skybox.customIndex = i;
					DrawCustomObjectPanel(9);
					break;
				}
				if (skybox.skyObjects[i].skyboxType == 7)
				{
					page++;
				}
				if (skybox.skyObjects[i].skyboxType == 7 && skybox.skyObjects[i].parentObject_Ocean && currentPage == page)
				{
					skybox.customIndex = i;
					DrawCustomObjectPanel(10);
					break;
				}
				if (skybox.skyObjects[i].skyboxType == 7 && skybox.skyObjects[i].parentObject_Ocean)
				{
					page += 2;
				}
				if (skybox.skyObjects[i].skyboxType == 8 && currentPage == page)
				{
					skybox.customIndex = i;
					DrawCustomObjectPanel(11);
					break;
				}
				if (skybox.skyObjects[i].skyboxType == 8)
				{
					page += 2;
				}
				if (skybox.skyObjects[i].skyboxType == 9 && currentPage == page)
				{
					skybox.customIndex = i;
					DrawCustomObjectPanel(12);
					break;
				}
				if (skybox.skyObjects[i].skyboxType == 9)
				{
					page += 3;
				}
				if (skybox.skyObjects[i].skyboxType == 10 && currentPage == page)
				{
					skybox.customIndex = i;
					DrawCustomObjectPanel(13);
					break;
				}
				if (skybox.skyObjects[i].skyboxType == 10)
				{
					page += 3;
				}
				if (skybox.skyObjects[i].skyboxType == 11 && currentPage == page)
				{
					skybox.customIndex = i;
					DrawCustomObjectPanel(14);
					break;
				}
				if (skybox.skyObjects[i].skyboxType == 11)
				{
					page += 2;
				}
			}
			break;
		}
		}
		// Example: customIndex 2 on zero-based page 10 of 14 shows "2 - Page 11/14" in English.
		pageText.text = skybox.customIndex + " - " + Translate("Page") + " " + (currentPage + 1) + "/" + adjustedPageCount;
	}

	public void ClearOptionsPanels()
	{
		foreach (RectTransform optionPanel in optionPanels)
		{
			foreach (Transform item in optionPanel)
			{
				// Destroy is deferred to the end of the frame, so the loop can walk the children
				// while marking them, and the old controls exist until then.
				UnityEngine.Object.Destroy(item.gameObject);
			}
		}
	}

	public void CopyCurrentSkyboxObject()
	{
		List<SkyboxCreator_DataObject_SkyObjectSettings> list = new List<SkyboxCreator_DataObject_SkyObjectSettings>();
		foreach (SkyboxCreator_DataObject_SkyObjectSettings skyObject in skybox.skyObjects)
		{
			list.Add(skyObject);
		}
		// The new list keeps the same entries, and a copy of the selected object is inserted at
		// customIndex. The copy therefore takes that index and the original moves one place later.
		// Example: copying B in [A, B, C] with customIndex 1 gives [A, B', B, C], with B'
		// selected.
		list.Insert(skybox.customIndex, new SkyboxCreator_DataObject_SkyObjectSettings().FromSkyboxCreatorDataObject_SkyObjectSettingsDeepCopyJSON(skybox.skyObjects[skybox.customIndex].ToSkyboxCreatorDataObject_SkyObject()));
		skybox.skyObjects = list;
		DrawOptionPanels();
	}

	public void RemoveCurrentSkyboxObject()
	{
		skybox.skyObjects.RemoveAt(skybox.customIndex);
		// Keeps the index valid after removal. Example: deleting index 2 of three objects leaves
		// two and clamps to 1; an empty list gives 0.
		skybox.customIndex = Mathf.Clamp(skybox.customIndex, 0, Mathf.Max(0, skybox.skyObjects.Count - 1));
		DrawOptionPanels();
	}

	public void DrawCustomObjectPanel(int page)
	{
		// Each sub-panel starts with the same controls: type selector, index field, move, copy and
		// delete. The TILING VOLUME snapshot uses this captured index, while the move and delete
		// buttons read skybox.customIndex when clicked.
		int customIndex = skybox.customIndex;
		GenerateEnum(5, typeof(SkyboxCreator_DataObject_SkyObjectSettings).GetField("skyboxType"), skybox.skyObjects[customIndex], Enum.GetNames(typeof(SkyboxCreator_DataObject_SkyObject.SkyObjectType)).ToList());
		// The field is limited to 0 through Count - 1, and changing it changes the object the next
		// redraw walks from.
		GenerateInputNumber(17, Translate("Current Object Index"), typeof(SkyboxCreator_DataObject).GetField("customIndex"), skybox, 0.0, skybox.skyObjects.Count - 1);
		GenerateButtonSmall(18, Translate("Move Up"), delegate
		{
			// Moves the selected object one place earlier and keeps it selected by decrementing
			// the index; at index 0 nothing happens.
			if (skybox.customIndex > 0)
			{
				SkyboxCreator_DataObject_SkyObjectSettings item = skybox.skyObjects[skybox.customIndex];
				skybox.skyObjects.RemoveAt(skybox.customIndex);
				skybox.skyObjects.Insert(skybox.customIndex - 1, item);
				skybox.customIndex--;
				DrawOptionPanels();
			}
		});
		GenerateButtonSmall(18, Translate("Move Down"), delegate
		{
			// The mirror case, where the last object stays put.
			if (skybox.customIndex < skybox.skyObjects.Count - 1)
			{
				SkyboxCreator_DataObject_SkyObjectSettings item = skybox.skyObjects[skybox.customIndex];
				skybox.skyObjects.RemoveAt(skybox.customIndex);
				skybox.skyObjects.Insert(skybox.customIndex + 1, item);
				skybox.customIndex++;
				DrawOptionPanels();
			}
		});
		GenerateButtonSmall(19, Translate("COPY OBJECT"), delegate
		{
			CopyCurrentSkyboxObject();
		});
		GenerateButtonSmall(19, Translate("DELETE OBJECT"), delegate
		{
			RemoveCurrentSkyboxObject();
		});
		if (page == 0)
		{
			GenerateButton(10, Translate("TILING VOLUME"), delegate
			{
				// item snapshots the selected object with its parents; those parents are then
				// cleared, and item plus four copies of the cleared object are appended. The entry
				// before them, the previous last, becomes type 1 at scale 0.5. item becomes type 2
				// at the origin with the selected object's scale. The four copies become type 2 at
				// (±1, 0, ±1) with sortOrder raised by 2, and all six lose their parents.
				SkyboxCreator_DataObject_SkyObjectSettings item = new SkyboxCreator_DataObject_SkyObjectSettings().FromSkyboxCreatorDataObject_SkyObjectSettingsDeepCopyJSON(skybox.skyObjects[customIndex].ToSkyboxCreatorDataObject_SkyObject());
				skybox.skyObjects[customIndex].parentObject_Clouds = null;
				skybox.skyObjects[customIndex].parentObject_Ocean = null;
				skybox.skyObjects.Add(item);
				skybox.skyObjects.Add(new SkyboxCreator_DataObject_SkyObjectSettings().FromSkyboxCreatorDataObject_SkyObjectSettingsDeepCopyJSON(skybox.skyObjects[customIndex].ToSkyboxCreatorDataObject_SkyObject()));
				skybox.skyObjects.Add(new SkyboxCreator_DataObject_SkyObjectSettings().FromSkyboxCreatorDataObject_SkyObjectSettingsDeepCopyJSON(skybox.skyObjects[skybox.skyObjects.Count - 1].ToSkyboxCreatorDataObject_SkyObject()));
				skybox.skyObjects.Add(new SkyboxCreator_DataObject_SkyObjectSettings().FromSkyboxCreatorDataObject_SkyObjectSettingsDeepCopyJSON(skybox.skyObjects[skybox.skyObjects.Count - 1].ToSkyboxCreatorDataObject_SkyObject()));
				skybox.skyObjects.Add(new SkyboxCreator_DataObject_SkyObjectSettings().FromSkyboxCreatorDataObject_SkyObjectSettingsDeepCopyJSON(skybox.skyObjects[skybox.skyObjects.Count - 1].ToSkyboxCreatorDataObject_SkyObject()));
				skybox.skyObjects[skybox.skyObjects.Count - 6].skyboxType = 1;
				skybox.skyObjects[skybox.skyObjects.Count - 5].skyboxType = 2;
				skybox.skyObjects[skybox.skyObjects.Count - 4].skyboxType = 2;
				skybox.skyObjects[skybox.skyObjects.Count - 3].skyboxType = 2;
				skybox.skyObjects[skybox.skyObjects.Count - 2].skyboxType = 2;
				skybox.skyObjects[skybox.skyObjects.Count - 1].skyboxType = 2;
				skybox.skyObjects[skybox.skyObjects.Count - 5].scale = skybox.skyObjects[skybox.customIndex].scale;
				skybox.skyObjects[skybox.skyObjects.Count - 6].scale = new CV2().ConvertToCV2(new UnityEngine.Vector2(0.5f, 0.5f));
				skybox.skyObjects[skybox.skyObjects.Count - 5].position = new CV3().ConvertToCV3(new Vector3(0f, 0f, 0f));
				skybox.skyObjects[skybox.skyObjects.Count - 4].position = new CV3().ConvertToCV3(new Vector3(-1f, 0f, -1f));
				skybox.skyObjects[skybox.skyObjects.Count - 3].position = new CV3().ConvertToCV3(new Vector3(-1f, 0f, 1f));
				skybox.skyObjects[skybox.skyObjects.Count - 2].position = new CV3().ConvertToCV3(new Vector3(1f, 0f, -1f));
				skybox.skyObjects[skybox.skyObjects.Count - 1].position = new CV3().ConvertToCV3(new Vector3(1f, 0f, 1f));
				skybox.skyObjects[skybox.skyObjects.Count - 4].sortOrder += 2;
				skybox.skyObjects[skybox.skyObjects.Count - 3].sortOrder += 2;
				skybox.skyObjects[skybox.skyObjects.Count - 2].sortOrder += 2;
				skybox.skyObjects[skybox.skyObjects.Count - 1].sortOrder += 2;
				skybox.skyObjects[skybox.skyObjects.Count - 6].parentObject_Clouds = null;
				skybox.skyObjects[skybox.skyObjects.Count - 6].parentObject_Ocean = null;
				skybox.skyObjects[skybox.skyObjects.Count - 5].parentObject_Clouds = null;
				skybox.skyObjects[skybox.skyObjects.Count - 5].parentObject_Ocean = null;
				skybox.skyObjects[skybox.skyObjects.Count - 4].parentObject_Clouds = null;
				skybox.skyObjects[skybox.skyObjects.Count - 4].parentObject_Ocean = null;
				skybox.skyObjects[skybox.skyObjects.Count - 3].parentObject_Clouds = null;
				skybox.skyObjects[skybox.skyObjects.Count - 3].parentObject_Ocean = null;
				skybox.skyObjects[skybox.skyObjects.Count - 2].parentObject_Clouds = null;
				skybox.skyObjects[skybox.skyObjects.Count - 2].parentObject_Ocean = null;
				skybox.skyObjects[skybox.skyObjects.Count - 1].parentObject_Clouds = null;
				skybox.skyObjects[skybox.skyObjects.Count - 1].parentObject_Ocean = null;
				// The selected slot is replaced by a copy of item, set to type 3, with each
				// rotation component taken from a random point inside a sphere of radius 360.
				skybox.skyObjects[skybox.customIndex] = new SkyboxCreator_DataObject_SkyObjectSettings().FromSkyboxCreatorDataObject_SkyObjectSettingsDeepCopyJSON(item.ToSkyboxCreatorDataObject_SkyObject());
				skybox.skyObjects[skybox.customIndex].skyboxType = 3;
				skybox.skyObjects[skybox.customIndex].rotation = new CV3().ConvertToCV3(UnityEngine.Random.insideUnitSphere * 360f);
				DrawOptionPanels();
			});
		}
		// Sub-panels 1, 2 and 3 each add one enum selector, for orientation, cloud parent and
		// ocean parent; other sub-panel numbers show only the shared controls.
		if (page == 1)
		{
			GenerateEnum(20, typeof(SkyboxCreator_DataObject_SkyObject).GetField("orientation"), skybox.skyObjects[customIndex], Enum.GetNames(typeof(SkyboxCreator_DataObject_SkyObject.ClipPlaneModifier)).ToList());
		}
		if (page == 2)
		{
			GenerateEnum(16, typeof(SkyboxCreator_DataObject_SkyObject).GetField("parentObject_Clouds"), skybox.skyObjects[customIndex], Enum.GetNames(typeof(SkyboxCreator_DataObject_SkyObject.CloudsParent)).ToList());
		}
		if (page == 3)
		{
			GenerateEnum(16, typeof(SkyboxCreator_DataObject_SkyObject).GetField("parentObject_Ocean"), skybox.skyObjects[customIndex], Enum.GetNames(typeof(SkyboxCreator_DataObject_SkyObject.OceanParent)).ToList());
		}
	}

	public void DrawOptionsPanelPageZero()
	{
		GenerateMainTitle(1, Translate("Skybox Creator"));
		GenerateSubTitle(2, Translate("Load Skybox"));
		GenerateHelpText2(3, Translate("Pressing one of the options below will change the skybox on your level. The changes will only be temporary. Save the level if you want to keep the changes."));
		GenerateButton(4, Translate("RESET TO DEFAULT SKYBOX"), delegate
		{
			ResetSkybox();
		});
		GenerateButton(5, Translate("LOAD SKYBOX FROM LEVELDATA"), delegate
		{
			LoadSkyboxFromSelectedLevel(central.statusWindow.lastActionLevelDataCopy);
		});
		GenerateButton(6, Translate("LOAD SAVED SKYBOX"), delegate
		{
			LoadSkybox();
		});
		// The profile is read from PlayerPrefs, so the label shows the last saved value.
		GenerateHelpText2(7, Translate("Currently active skybox settings:") + " " + Translate(Enum.GetName(typeof(SkyboxCreator_DataObject.SkyboxCreator_Profiles), PlayerPrefs.GetInt("skyboxEditor_skyboxProfile"))));
		GenerateSubTitle(8, Translate("Settings"));
		Editor_Bool ui2 = UnityEngine.Object.Instantiate(boolPrefab, optionPanels[0]);
		// Toggling saves through SomeSettingWasChanged. Update then resets the background cameras,
		// because isActiveOnStart no longer matches triggeredReload.
		ui2.Init(typeof(SkyboxCreator_DataObject).GetField("isActiveOnStart"), skybox, Translate("Enable Skybox"), "");
		ui2.event_Changed.AddListener(delegate
		{
			SomeSettingWasChanged();
		});
		GenerateEnum(10, typeof(SkyboxCreator_DataObject).GetField("profile"), skybox, Enum.GetNames(typeof(SkyboxCreator_DataObject.SkyboxCreator_Profiles)).ToList());
		DrawRedrawButton();
	}

	public void DrawOptionsPanelPageOne()
	{
		GenerateSubTitle(0, Translate("Profile: Match theme of the level"));
		GenerateHelpText(2, Translate("Profile: Match theme of the level") + ": " + Translate("Automatically chooses between DAY and NIGHT for the sky and between SEA and SAND for the ground"));
	}

	public void DrawOptionsPanelPageTwo()
	{
		GenerateSubTitle(0, Translate("Profile: DAY IN SEA"));
		GenerateHelpText(2, Translate("Profile: DAY IN SEA") + ": " + Translate("The set profile enabled"));
	}

	public void DrawOptionsPanelPageThree()
	{
		GenerateSubTitle(0, Translate("Profile: DAY IN SAND"));
		GenerateHelpText(2, Translate("Profile: DAY IN SAND") + ": " + Translate("The set profile enabled"));
	}

	public void DrawOptionsPanelPageFour()
	{
		GenerateSubTitle(0, Translate("Profile: NIGHT IN SEA"));
		GenerateHelpText(2, Translate("Profile: NIGHT IN SEA") + ": " + Translate("The set profile enabled"));
	}

	public void DrawOptionsPanelPageFive()
	{
		GenerateSubTitle(0, Translate("Profile: NIGHT IN SAND"));
		GenerateHelpText(2, Translate("Profile: NIGHT IN SAND") + ": " + Translate("The set profile enabled"));
	}

	public void DrawOptionsPanelPageSix()
	{
		GenerateSubTitle(0, Translate("Profile: SEA UNDERWATER"));
		GenerateHelpText(2, Translate("Profile: SEA UNDERWATER") + ": " + Translate("Underwater version of the set profile. Like SEA but the skybox will be the ocean, water plane and lightning from above the sea."));
	}

	public void DrawOptionsPanelPageSeven()
	{
		GenerateSubTitle(0, Translate("Profile: SAND UNDERWATER"));
		GenerateHelpText(2, Translate("Profile: SAND UNDERWATER") + ": " + Translate("Underwater version of the set profile. Like SEA but the skybox will be the ocean, water plane and lightning from above the sea."));
	}

	public void DrawOptionsPanelPageEight()
	{
		GenerateSubTitle(0, Translate("Profile: CUSTOM"));
		GenerateHelpText(2, Translate("Profile: CUSTOM") + ": " + Translate("Here you can build your own skybox from scratch layer by layer."));
		GenerateButton(3, Translate("ADD SKY OBJECT"), delegate
		{
			AddCustomSkyObject();
		});
		GenerateButton(4, Translate("REMOVE SKY OBJECT"), delegate
		{
			RemoveCustomSkyObject();
		});
	}

	public void GenerateHelpText(int index, string text)
	{
		// Example: with four panels, index 17 lands in panel 1. Within a panel, later calls appear
		// after earlier ones.
		Editor_Label editor_Label = UnityEngine.Object.Instantiate(helpTextPrefab, optionPanels[index % optionPanels.Count]);
		editor_Label.title.text = text;
	}

	public void GenerateHelpText2(int index, string text)
	{
		Editor_Label editor_Label = UnityEngine.Object.Instantiate(helpText2Prefab, optionPanels[index % optionPanels.Count]);
		editor_Label.title.text = text;
	}

	public void GenerateMainTitle(int index, string text)
	{
		Editor_Label editor_Label = UnityEngine.Object.Instantiate(titlePrefab, optionPanels[index % optionPanels.Count]);
		editor_Label.title.text = text;
	}

	public void GenerateSubTitle(int index, string text)
	{
		Editor_Label editor_Label = UnityEngine.Object.Instantiate(title2Prefab, optionPanels[index % optionPanels.Count]);
		editor_Label.title.text = text;
	}

	public void GenerateButtonSmall(int index, string buttonText, UnityAction call)
	{
		Editor_Button editor_Button = UnityEngine.Object.Instantiate(buttonPrefabSmall, optionPanels[index % optionPanels.Count]);
		editor_Button.text1.text = buttonText;
		editor_Button.event_Change.AddListener(call);
	}

	public void GenerateButton(int index, string buttonText, UnityAction call)
	{
		Editor_Button editor_Button = UnityEngine.Object.Instantiate(buttonPrefab, optionPanels[index % optionPanels.Count]);
		editor_Button.text1.text = buttonText;
		editor_Button.event_Change.AddListener(call);
	}

	public void GenerateBoolean(int index, string labelText, FieldInfo fieldToChange, object objectToChange)
	{
		Editor_Bool ui = UnityEngine.Object.Instantiate(boolPrefab, optionPanels[index % optionPanels.Count]);
		ui.Init(fieldToChange, objectToChange, labelText, "");
		ui.event_Changed.AddListener(delegate
		{
			SomeSettingWasChanged();
		});
	}

	public void GenerateVector3(int index, string labelText, FieldInfo fieldToChange, object objectToChange)
	{
		Editor_VectorOption editor_VectorOption = UnityEngine.Object.Instantiate(vectorPrefab, optionPanels[index % optionPanels.Count]);
		editor_VectorOption.Init(fieldToChange, objectToChange, labelText);
		// Each input change saves and compares.
		editor_VectorOption.input1.event_Changed.AddListener(delegate
		{
			SomeSettingWasChanged();
		});
		editor_VectorOption.input2.event_Changed.AddListener(delegate
		{
			SomeSettingWasChanged();
		});
		editor_VectorOption.input3.event_Changed.AddListener(delegate
		{
			SomeSettingWasChanged();
		});
		// Pointer-down on r1, r2 and r3 takes the before snapshot, so a change is measured from
		// where the press began.
		editor_VectorOption.r1.event_PointerDown.AddListener(delegate
		{
			SomeSettingIsAboutToGetChanged();
		});
		editor_VectorOption.r2.event_PointerDown.AddListener(delegate
		{
			SomeSettingIsAboutToGetChanged();
		});
		editor_VectorOption.r3.event_PointerDown.AddListener(delegate
		{
			SomeSettingIsAboutToGetChanged();
		});
	}

	public void GenerateColor(int index, string labelText, FieldInfo fieldToChange, object objectToChange)
	{
		Editor_ColorOption editor_ColorOption = UnityEngine.Object.Instantiate(colorPrefab, optionPanels[index % optionPanels.Count]);
		editor_ColorOption.Init(fieldToChange, objectToChange, labelText);
		// The hsv and hex editors both save on change, so an edit through either is compared with
		// the same before snapshot.
		editor_ColorOption.hsv.event_Changed.AddListener(delegate
		{
			SomeSettingWasChanged();
		});
		editor_ColorOption.hex.event_Changed.AddListener(delegate
		{
			SomeSettingWasChanged();
		});
		editor_ColorOption.r1.event_PointerDown.AddListener(delegate
		{
			SomeSettingIsAboutToGetChanged();
		});
		editor_ColorOption.r2.event_PointerDown.AddListener(delegate
		{
			SomeSettingIsAboutToGetChanged();
		});
		editor_ColorOption.r3.event_PointerDown.AddListener(delegate
		{
			SomeSettingIsAboutToGetChanged();
		});
	}

	public void GenerateValue(int index, string labelText, FieldInfo fieldToChange, object objectToChange, double step, double minValue, double maxValue, bool loop)
	{
		Editor_Value editor_Value = UnityEngine.Object.Instantiate(valuePrefab, optionPanels[index % optionPanels.Count]);
		editor_Value.Init(fieldToChange, objectToChange, labelText, step, minValue, maxValue, loop);
		editor_Value.event_Changed.AddListener(delegate
		{
			SomeSettingWasChanged();
		});
		editor_Value.r1.event_PointerDown.AddListener(delegate
		{
			SomeSettingIsAboutToGetChanged();
		});
		editor_Value.r2.event_PointerDown.AddListener(delegate
		{
			SomeSettingIsAboutToGetChanged();
		});
		editor_Value.r3.event_PointerDown.AddListener(delegate
		{
			SomeSettingIsAboutToGetChanged();
		});
	}

	public void GenerateEnum(int index, FieldInfo fieldToChange, object objectToChange, List<string> enumNames)
	{
		Editor_Enum ui = UnityEngine.Object.Instantiate(enumPrefab, optionPanels[index % optionPanels.Count]);
		ui.Init(fieldToChange, objectToChange, enumNames);
		ui.event_Changed.AddListener(delegate
		{
			SomeSettingWasChanged();
		});
	}

	public void GenerateInputNumber(int index, string labelText, FieldInfo fieldToChange, object objectToChange, double minValue, double maxValue)
	{
		Editor_Inputnumber editor_Inputnumber = UnityEngine.Object.Instantiate(inputNumberPrefab, optionPanels[index % optionPanels.Count]);
		editor_Inputnumber.Init(fieldToChange, objectToChange, labelText, minValue, maxValue);
		editor_Inputnumber.event_Changed.AddListener(delegate
		{
			SomeSettingWasChanged();
		});
	}

	public string Translate(string input)
	{
		// Text is returned unchanged when no Language key is stored, or when it is "en" or empty;
		// any other language goes through l2ls.Translate.
		if (PlayerPrefs.HasKey("Language"))
		{
			if (PlayerPrefs.GetString("Language") != "en" && PlayerPrefs.GetString("Language") != "")
			{
				return l2ls.Translate(input);
			}
			return input;
		}
		return input;
	}
}
