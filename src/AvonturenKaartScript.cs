/*
 * Runs the adventure map's hub around its AvonturenGarage objects. Start gathers them, including
 * inactive ones, and removes this component if there are none, because most methods index
 * garages[0]. SetupPages copies each garage's equipped colour, soapbox and hat into the locked
 * fields, and ResetPoppetje puts those copies on the poppetje. The unlock coroutines hide the
 * canvas and the garages and drive Time.timeScale from curve while garages[0].KingUnlockNew runs.
 * Afterwards they restore time and copy the equipped items again. Update holds garage input behind
 * doTicker and the debounce flags, then DoGarageInput sends axis input to soapbox or hat switching
 * and wardrobe scrolling, using the *Off flags as latches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Rewired;
using System.Linq;
using TMPro;
using UnityEngine.UI;
using System.Text;

public class AvonturenKaartScript : MonoBehaviour
{
	/// <summary>
	/// When set, Awake collects every item on the scene's soapbox folders, subfolders, cosmetic
	/// shelves and wheel shelves and passes them to DoEditorItemCheck.
	/// </summary>
	public bool doEditorItemCheck;
	/// <summary>
	/// When set and itemsToTestUnlock is assigned, Awake queues an unlock popup for each listed
	/// item that has a LevelUnlockAttributes component.
	/// </summary>
	public bool testUnlocks;
	public List<CosmeticItemBase> itemsToTestUnlock;
	[Header("Required")]
	public Camera main_camera;
	public AvonturenPoppetjeController poppetje;
	public GameObject poppetjeTarget;
	public TextMeshProUGUI startTip;
	public GameObject canvas;
	public PauseHandler pauseHandler;
	public Transform adventureSpawnLocation;
	public CosmeticWardrobe wardrobe;
	/// <summary>
	/// AllowControl returns false while this is off, and AvonturenPoppetjeController.FixedUpdate
	/// then does not move the figure.
	/// </summary>
	public bool allowKaartControls = true;
	public LevelCollectionScriptableObject allAdventureLevelsSO;

	[Header("Input")]
	public InputActionScriptableObject MoveHorizontal;
	public InputActionScriptableObject MoveVertical;
	public InputActionScriptableObject MenuAccept;
	public InputActionScriptableObject MenuUp;
	public InputActionScriptableObject MenuDown;
	public InputActionScriptableObject MenuLeft;
	public InputActionScriptableObject MenuRight;

	[Header("Physical Unlock Things")]
	public AnimationCurve curve;


	[Header("Building v16")]
	public bool isBuildingV16;

	[Header("Garage")]
	public bool isGarage;
	/// <summary>
	/// Set by Update on the first garage frame that passes the doTicker wait, so that frame does
	/// not reach DoGarageInput.
	/// </summary>
	public bool isGarageDebounce;
	/// <summary>
	/// Kept equal to "not paused" by Update while a building is open. When it is true together with
	/// isGarage and isGarageDebounce, Update clears all four flags.
	/// </summary>
	public bool isGarageDebounce2;
	public List<AvonturenGarage> garages;

	/// <summary>
	/// The locked fields hold copies of the equipped items. They are taken in SetupPages and after
	/// each unlock sequence, and ResetPoppetje reapplies them to the poppetje.
	/// </summary>
	public CosmeticColor lockedMaterial;
	public Object_Soapbox lockedSoapbox;

	public HatValues lockedHat;

	/// <summary>
	/// Per-input latches. Each is set when its step fires or its button is released. Once up, left,
	/// start, down, right and brake are all set, CloseGarage and DoGarageInput clear them together
	/// with specialOff.
	/// </summary>
	public bool startOff;
	public bool brakeOff;
	public bool specialOff;
	public bool rightOff;
	public bool leftOff;
	public bool upOff;
	public bool downOff;
	/// <summary>
	/// StartGame reads doStart so that StartGameCoroutine starts only once, until
	/// EnableAvonturenKaart clears it.
	/// </summary>
	public bool doStart;
	public bool doBrake;
	public bool doSpecial;
	public bool doRight;
	public bool doLeft;
	public bool doUp;
	public bool doDown;
	/// <summary>
	/// Update adds Time.deltaTime to doTicker until it reaches doTimer, and skips garage handling
	/// meanwhile. StartGame sets them to 0 and 0.1.
	/// </summary>
	public float doTicker;
	public float doTimer;
	public bool isReady;
	/// <summary>
	/// When non-zero, DoGraphics disables garages[0]'s general controls and enables neither hat nor
	/// soapbox pages.
	/// </summary>
	public int playerColor;
	/// <summary>
	/// playerHatPage and playerSoapboxPage are what the garage input passes to SetStartToolTip.
	/// </summary>
	public int playerHatPage;
	public int playerHatBox;
	public int playerHat;
	public int playerSoapboxPage;
	public int playerSoapboxBox;
	public int playerSoapbox;
	public int previousSoapbox;
	public int previousHat;
	/// <summary>
	/// 0 sends horizontal and vertical input to hats, 1 sends it to soapboxes. DoGraphics sets it
	/// to 2.
	/// </summary>
	public int currentSelection;
	/// <summary>
	/// Read by AvonturenPoppetjeController.UpdatePoppetjeGraphics. When the matching didWeChange
	/// flag is set, it applies garages[0]'s soapbox or hat and clears both flags.
	/// </summary>
	public bool shouldWeUpdateTheModel;
	public bool didWeChangeSoapboxPage;
	public bool didWeChangeHatPage;

	/// <summary>
	/// Pairs of owning GameObject and item. Awake creates the list only when doEditorItemCheck is
	/// set, so AddItemCheck needs that to have happened first.
	/// </summary>
	public List<KeyValuePair<GameObject, CosmeticItemBase>> editorCheckDuplicateItems;

	/// <summary>
	/// Adds one pair per non-null item, and a null list adds nothing. An item found under several
	/// owners gets one pair for each owner.
	/// </summary>
	public void AddItemCheck(GameObject origin, List<CosmeticItemBase> list)
	{
		if (list != null)
		{
			foreach (CosmeticItemBase cosmeticItemBase in list)
			{
				if (cosmeticItemBase != null)
				{
					KeyValuePair<GameObject, CosmeticItemBase> item = new KeyValuePair<GameObject, CosmeticItemBase>(origin, cosmeticItemBase);
					editorCheckDuplicateItems.Add(item);
				}
			}
		}
	}

	/// <summary>
	/// Destroys the owner of each pair whose item is a Zeepkist that is unlocked for the logged-in
	/// Steam user and has a store item without buggedOutTransforms, logging an error for each. If
	/// none matched, it logs one success line. Object.Destroy takes effect only at the end of the
	/// frame, so an owner with several matching items is logged once per item.
	/// </summary>
	public void DoEditorItemCheck()
	{
		bool anyDestroyed = false;
		// The Steam ID is read once and used for every pair.
		var steamId = SteamUserHandler.LoggedInUser().SteamId;
		foreach (KeyValuePair<GameObject, CosmeticItemBase> keyValuePair in editorCheckDuplicateItems)
		{
			GameObject key = keyValuePair.Key;
			CosmeticItemBase value = keyValuePair.Value;
			if (value.IsUnlocked(steamId) && value.CosmeticType == CosmeticItemBase.CosmeticItemTypeEnum.Zeepkist && value.storeItem != null && !value.storeItem.storeItem.buggedOutTransforms)
			{
				anyDestroyed = true;
				UnityEngine.Object.Destroy(key);
				Debug.LogError("<color=maroon>" + ((value != null) ? value.ToString() : null) + "</color> -- is an unlockable which already has a store item in the adventure map shop, destroying gameObject: " + key.ToString());
			}
		}
		if (!anyDestroyed)
		{
			Debug.Log("<color=lime>No duplicate cosmetic item checks</color>");
		}
	}

	/// <summary>
	/// Both checks run in Awake, before any Start, so the popups are queued and the duplicate
	/// owners are destroyed before the map is set up.
	/// </summary>
	public void Awake()
	{
		if (testUnlocks && itemsToTestUnlock != null)
		{
			foreach (CosmeticItemBase cosmeticItemBase in itemsToTestUnlock)
			{
				LevelUnlockAttributes component = cosmeticItemBase.gameObject.GetComponent<LevelUnlockAttributes>();
				if (component != null)
				{
					AvonturenUnlockData item = new AvonturenUnlockData
					{
						UnlockName = cosmeticItemBase.itemName,
						type = LevelUnlockAttributes.LevelUnlockTypeEnum.CosmeticHeader,
						CosmeticThumbnailData = new CosmeticThumbnailData
						{
							cosmeticItem = cosmeticItemBase
						}
					};
					// The popup is built as a CosmeticHeader carrying the item's name and
					// thumbnail data.
					ClientBehaviourSingleton<PostRunManager>.Instance.EnqueueCustomUnlockPopup(item, component);
				}
			}
		}
		if (doEditorItemCheck)
		{
			editorCheckDuplicateItems = new List<KeyValuePair<GameObject, CosmeticItemBase>>();
			// Subfolders are collected under their own GameObject, so a duplicate inside a
			// subfolder destroys only that subfolder.
			foreach (AvonturenSoapboxFolder avonturenSoapboxFolder in UnityEngine.Object.FindObjectsOfType<AvonturenSoapboxFolder>())
			{
				AddItemCheck(avonturenSoapboxFolder.gameObject, avonturenSoapboxFolder.soapboxes);
				foreach (AvonturenSoapboxSubfolder avonturenSoapboxSubfolder in avonturenSoapboxFolder.subfolders)
				{
					AddItemCheck(avonturenSoapboxSubfolder.gameObject, avonturenSoapboxSubfolder.soapboxes);
				}
			}
			foreach (AvonturenCosmeticShelf avonturenCosmeticShelf in UnityEngine.Object.FindObjectsOfType<AvonturenCosmeticShelf>())
			{
				AddItemCheck(avonturenCosmeticShelf.gameObject, avonturenCosmeticShelf.cosmeticItems);
			}
			foreach (AvonturenCosmeticWheelShelf avonturenCosmeticWheelShelf in UnityEngine.Object.FindObjectsOfType<AvonturenCosmeticWheelShelf>())
			{
				// Every wheel set on a shelf is checked under the shelf's GameObject, so one match
				// destroys the whole shelf.
				foreach (WheelValues wheelValues in avonturenCosmeticWheelShelf.wheels)
				{
					AddItemCheck(avonturenCosmeticWheelShelf.gameObject, wheelValues.cosmeticItems);
				}
			}
			DoEditorItemCheck();
		}
	}

	public void RedrawPoppetje()
	{
		ResetPoppetje();
	}

	/// <summary>
	/// The true argument includes inactive garages, which matters because the unlock coroutines and
	/// OpenBuildingV16 deactivate them.
	/// </summary>
	public void Start()
	{
		AvonturenGarage[] foundGarages = UnityEngine.Object.FindObjectsOfType<AvonturenGarage>(true);
		if (foundGarages.Length != 0)
		{
			foreach (AvonturenGarage item in foundGarages)
			{
				garages.Add(item);
			}
		}
		else
		{
			// Without any garage this component removes itself, since most of its methods index
			// garages[0].
			Debug.LogWarning("level does not have any garages, destroying script");
			UnityEngine.Object.Destroy(this);
		}
	}

	/// <summary>
	/// Copies the equipped items once per garage, so the last garage in the list decides the locked
	/// items; with one garage it is that garage's. Then it redraws the poppetje.
	/// </summary>
	public void SetupPages()
	{
		foreach (AvonturenGarage avonturenGarage in garages)
		{
			avonturenGarage.SetLocation(adventureSpawnLocation);
			avonturenGarage.UpdateGeneralComponents();
			CosmeticColor colorEquipped = avonturenGarage.colorEquipped;
			lockedMaterial = ((colorEquipped != null) ? colorEquipped.Copy() : null);
			Object_Soapbox soapboxEquipped = avonturenGarage.soapboxEquipped;
			lockedSoapbox = ((soapboxEquipped != null) ? soapboxEquipped.Copy() : null);
			HatValues hatEquipped = avonturenGarage.hatEquipped;
			lockedHat = ((hatEquipped != null) ? hatEquipped.Copy() : null);
			avonturenGarage.SetupPages();
		}
		ResetPoppetje();
	}

	/// <summary>
	/// Moves the follower body onto the sphere, then applies the locked colour, hat and soapbox.
	/// Any null locked item is skipped, and the model keeps what it already shows.
	/// </summary>
	public void ResetPoppetje()
	{
		if (poppetje != null)
		{
			poppetje.ResetPosition();
		}
		if (lockedMaterial != null)
		{
			lockedMaterial.ApplyColorToCar(poppetje.zeepkistPoppetjeModel, true);
		}
		if (lockedHat != null)
		{
			poppetje.zeepkistPoppetjeModel.PutHatOn(lockedHat, true);
			// The hat goes both on the car model and on poppetjeModel2's separate hat model.
			lockedHat.ApplyHat(poppetje.poppetjeModel2.hatModel, false, false);
		}
		if (lockedSoapbox != null)
		{
			lockedSoapbox.ApplySoapboxWithoutAnimation(poppetje.zeepkistPoppetjeModel, false);
		}
	}

	/// <summary>
	/// Waits 1 s of scaled time, then runs a 2 s sequence in which time follows curve. At ticker
	/// 1.0, for example, the curve is sampled at 0.5.
	/// </summary>
	public IEnumerator DoOneUnlocks(AvonturenUnlockData newUnlockData)
	{
		yield return new WaitForSeconds(1f);
		canvas.SetActive(false);
		foreach (AvonturenGarage avonturenGarage in garages)
		{
			if (avonturenGarage != null)
			{
				avonturenGarage.gameObject.SetActive(false);
			}
		}
		float ticker = 0f;
		float timer = 2f;
		bool hasPopped = false;
		while (ticker < timer)
		{
			// DoUnlock fires once, on the first frame at which ticker reaches 0.53.
			if (ticker >= 0.53f && !hasPopped)
			{
				DoUnlock(newUnlockData);
				hasPopped = true;
			}
			yield return null;
			float curveValue = curve.Evaluate(ticker / timer);
			if (curveValue > 0f && !pauseHandler.isPaused)
			{
				Time.timeScale = curve.Evaluate(ticker / timer);
			}
			else
			{
				Debug.Log("jank 2.0");
				Time.timeScale = 0f;
			}
			// ticker grows by the scaled Time.deltaTime, so the sequence advances only while the
			// time scale is above 0, and a pause holds it in place.
			ticker += Time.deltaTime;
		}
		Time.timeScale = 1f;
		shouldWeUpdateTheModel = true;
		canvas.SetActive(true);
		DoGraphics();
		// After the unlock the garage's equipped items may have changed, so they are copied again
		// from garages[0].
		CosmeticColor colorEquipped = garages[0].colorEquipped;
		lockedMaterial = ((colorEquipped != null) ? colorEquipped.Copy() : null);
		Object_Soapbox soapboxEquipped = garages[0].soapboxEquipped;
		lockedSoapbox = ((soapboxEquipped != null) ? soapboxEquipped.Copy() : null);
		HatValues hatEquipped = garages[0].hatEquipped;
		lockedHat = ((hatEquipped != null) ? hatEquipped.Copy() : null);
		foreach (AvonturenGarage avonturenGarage2 in garages)
		{
			if (avonturenGarage2 != null)
			{
				avonturenGarage2.gameObject.SetActive(true);
			}
		}
		yield break;
	}

	/// <summary>
	/// Plays a 1.7 s curve sequence for each entry of PostRunManager's UnlockEventDataList, with
	/// DoUnlock at 0.53 s into each. Three entries take about 5.1 s of ticker time. An empty list
	/// goes straight to the restore steps.
	/// </summary>
	public IEnumerator DoAllUnlocks()
	{
		canvas.SetActive(false);
		foreach (AvonturenGarage avonturenGarage in garages)
		{
			if (avonturenGarage != null)
			{
				avonturenGarage.gameObject.SetActive(false);
			}
		}
		float ticker = 0f;
		bool hasPopped = false;
		int unlockIndex = 0;
		// Count is read again on every pass, so entries appended during the sequence are played as
		// well.
		while (unlockIndex < ClientBehaviourSingleton<PostRunManager>.Instance.UnlockEventDataList.Count)
		{
			AvonturenUnlockData newUnlockData = ClientBehaviourSingleton<PostRunManager>.Instance.UnlockEventDataList[unlockIndex];
			Debug.Log(string.Format("<color=yellow>-- now doing unlock step no.{0} of {1} | name = {2} | type = {3} --</color>", new object[]
			{
				unlockIndex + 1,
				ClientBehaviourSingleton<PostRunManager>.Instance.UnlockEventDataList.Count,
				newUnlockData.UnlockName,
				newUnlockData.type
			}));
			while (ticker < 1.7f)
			{
				if (ticker >= 0.53f && !hasPopped)
				{
					DoUnlock(newUnlockData);
					hasPopped = true;
				}
				yield return null;
				float curveValue = curve.Evaluate(ticker / 1.7f);
				if (curveValue > 0f && !pauseHandler.isPaused)
				{
					Time.timeScale = curve.Evaluate(ticker / 1.7f);
				}
				else
				{
					Debug.Log("jank 1.7f");
					Time.timeScale = 0f;
				}
				ticker += Time.deltaTime;
			}
			// Resetting these per entry gives each unlock its own 0.53 s trigger and its own full
			// curve.
			hasPopped = false;
			ticker = 0f;
			unlockIndex++;
		}
		Time.timeScale = 1f;
		shouldWeUpdateTheModel = true;
		canvas.SetActive(true);
		DoGraphics();
		CosmeticColor colorEquipped = garages[0].colorEquipped;
		lockedMaterial = ((colorEquipped != null) ? colorEquipped.Copy() : null);
		Object_Soapbox soapboxEquipped = garages[0].soapboxEquipped;
		lockedSoapbox = ((soapboxEquipped != null) ? soapboxEquipped.Copy() : null);
		HatValues hatEquipped = garages[0].hatEquipped;
		lockedHat = ((hatEquipped != null) ? hatEquipped.Copy() : null);
		foreach (AvonturenGarage avonturenGarage2 in garages)
		{
			if (avonturenGarage2 != null)
			{
				avonturenGarage2.gameObject.SetActive(true);
			}
		}
		yield break;
	}

	public void DoUnlock(AvonturenUnlockData data)
	{
		garages[0].KingUnlockNew(data);
	}

	/// <summary>
	/// thing is a page index, or -1 for the plain continue prompt. The guard needs a level
	/// collection with at least thing map entries; -1 passes any count.
	/// </summary>
	public void SetStartToolTip(int thing)
	{
		if (allAdventureLevelsSO != null && allAdventureLevelsSO.mapCollection.Count >= thing)
		{
			int id_LevelBelonging = allAdventureLevelsSO.mapCollection[0].id_LevelBelonging;
			LevelInfo current = ClientBehaviourSingleton<LevelManager>.Instance.CurrentLevel;
			// Looks for the first collection level whose belongsTo matches the current level's
			// internal name. Without a match, the current level's own level_name is used.
			LevelInfo levelInfo = allAdventureLevelsSO.collection.FirstOrDefault((LevelInfo a) => a.belongsTo == ((current != null) ? current.internalGameObjectName : null));
			string levelName;
			if (levelInfo == null)
			{
				levelName = ClientBehaviourSingleton<LevelManager>.Instance.CurrentLevel.level_name;
			}
			else
			{
				levelName = ((current != null) ? current.BelongsToName(levelInfo) : null);
			}
			if (startTip != null)
			{
				if (thing == -1)
				{
					startTip.text = "Press " + CustomInputManager.GetButtonGlyph(InputManager.PlayerActionType.ACCEPT) + " to continue";
					return;
				}
				StringBuilder stringBuilder = new StringBuilder(levelName);
				// The replace is case-sensitive, so "the original map" becomes "the ORIGINAL map"
				// and "Original" is left as it is.
				stringBuilder.Replace("original", "ORIGINAL");
				// A page equal to the first map entry's id_LevelBelonging gets the fixed text
				// "Start your" instead of an Enter prompt.
				if (thing == id_LevelBelonging)
				{
					startTip.text = "Start your";
					return;
				}
				startTip.text = "Enter " + stringBuilder.ToString() + "\n" + CustomInputManager.GetButtonGlyph(InputManager.PlayerActionType.ACCEPT);
			}
		}
	}

	public void OpenGarage()
	{
		garages[0].OpenGarageFromKing();
	}

	/// <summary>
	/// Null entries are skipped so that destroyed garages do not throw. CloseBuildingV16 reverses
	/// this.
	/// </summary>
	public void OpenBuildingV16()
	{
		foreach (AvonturenGarage avonturenGarage in garages)
		{
			if (avonturenGarage != null)
			{
				avonturenGarage.gameObject.SetActive(false);
			}
		}
		isBuildingV16 = true;
	}

	/// <summary>
	/// Leaves a building: the garages come back and the entrance it was opened from takes its
	/// building down.
	/// </summary>
	public void BackToMenu(v16_AdventureBuilding entrance)
	{
		CloseBuildingV16();
		if (entrance != null)
		{
			entrance.DestroyBuilding();
		}
	}

	public void CloseBuildingV16()
	{
		foreach (AvonturenGarage avonturenGarage in garages)
		{
			if (avonturenGarage != null)
			{
				avonturenGarage.gameObject.SetActive(true);
			}
		}
		isBuildingV16 = false;
	}

	/// <summary>
	/// Consumes the garage's closeGarage request, redraws the poppetje and leaves garage mode.
	/// Then, until startOff is latched, it latches startOff on a MenuAccept release and brakeOff on
	/// a MenuDown or MenuLeft release.
	/// </summary>
	public void CloseGarage()
	{
		if (garages[0].closeGarage)
		{
			garages[0].closeGarage = false;
			ResetPoppetje();
			isGarage = false;
		}
		if (!startOff)
		{
			if (InputManager.GetButtonUp((new InputActionScriptableObject[]
			{
				MenuAccept
			}), new int?(garages[0].player.id)))
			{
				startOff = true;
			}
			if (InputManager.GetButtonUp((new InputActionScriptableObject[]
			{
				MenuDown,
				MenuLeft
			}), new int?(garages[0].player.id)))
			{
				brakeOff = true;
			}
		}
		if (upOff && leftOff && startOff && downOff && rightOff && brakeOff)
		{
			startOff = (rightOff = (leftOff = (upOff = (downOff = (brakeOff = (specialOff = false))))));
		}
	}

	/// <summary>
	/// The branches are ordered: first the doTicker wait, then clearing a fully debounced garage
	/// state, then garage input. The building pause check runs after all of them unless the garage
	/// branch returned.
	/// </summary>
	public void Update()
	{
		if (doTicker < doTimer)
		{
			doTicker += Time.deltaTime;
		}
		else if (isGarage && isGarageDebounce && isGarageDebounce2)
		{
			// One chained assignment clears garage mode, building mode and both debounce flags.
			isGarage = (isBuildingV16 = (isGarageDebounce = (isGarageDebounce2 = false)));
		}
		else if (isGarage)
		{
			if (!isGarageDebounce)
			{
				// Whatever the button state, this first garage frame only sets isGarageDebounce
				// and returns, so the press that opened the garage is not handled as garage input.
				if (!InputManager.GetButtonDown((new InputActionScriptableObject[]
				{
					this.MenuAccept
				}), new int?(garages[0].player.id)) && isReady)
				{
					if (!InputManager.GetButtonDown((new InputActionScriptableObject[]
					{
						this.MenuDown,
						this.MenuLeft
					}), new int?(garages[0].player.id)))
					{
						isGarageDebounce = true;
						return;
					}
				}
				isGarageDebounce = true;
				return;
			}
			DoGarageInput();
			return;
		}
		// Copies "not paused" into isGarageDebounce2 only when it differs, so the flag follows the
		// pause state while a building is open.
		if (isBuildingV16 && pauseHandler.isPaused == isGarageDebounce2)
		{
			isGarageDebounce2 = !pauseHandler.isPaused;
		}
	}

	/// <summary>
	/// Starts the run only after MenuAccept has been released since the latches were last reset.
	/// garages[0] is deactivated in either case.
	/// </summary>
	public void StartGame()
	{
		if (startOff)
		{
			if (!doStart)
			{
				// doStart keeps a second call from starting another StartGameCoroutine.
				StartCoroutine(StartGameCoroutine());
			}
			doBrake = false;
			doSpecial = (doRight = (doLeft = (doUp = (doDown = true))));
			doStart = true;
			// Restarting the 0.1 s ticker makes Update skip garage handling for that long.
			doTicker = 0f;
			doTimer = 0.1f;
			startTip.gameObject.SetActive(false);
			canvas.SetActive(false);
		}
		AvonturenGarage avonturenGarage = garages[0];
		// Unity's overloaded == also treats a destroyed garage as null here.
		if (avonturenGarage == null)
		{
			return;
		}
		avonturenGarage.gameObject.SetActive(false);
	}

	public bool AllowControl()
	{
		return allowKaartControls && poppetje != null;
	}

	public IEnumerator EnableAvonturenKaart()
	{
		poppetje.gameObject.SetActive(true);
		doBrake = false;
		doSpecial = false;
		doStart = false;
		doLeft = false;
		doRight = false;
		// Realtime waits are unaffected by Time.timeScale, so the camera comes back after 0.5 s
		// even while time is frozen.
		yield return new WaitForSecondsRealtime(0.5f);
		main_camera.gameObject.SetActive(true);
		yield break;
	}

	public IEnumerator StartGameCoroutine()
	{
		// Waits 0.9 real seconds, then enables the cameras and starts the run.
		yield return new WaitForSecondsRealtime(0.9f);
		CameraControllerManager.SetCamerasEnabled(true);
		GameplayManager.StartRun();
		yield break;
	}

	public void PublishResults()
	{
		foreach (AvonturenGarage avonturenGarage in garages)
		{
			avonturenGarage.PublishAdventureProgress(true);
		}
	}

	/// <summary>
	/// On close, every garage publishes what it wears to the progression, and the tooltip is set for
	/// the page of the active selection: 1 soapbox, 0 hat.
	/// </summary>
	public void DoGarageInput()
	{
		// A close request resets every latch, leaves garage mode, publishes each garage's progress
		// and sets the tooltip for the active page. No directional input is read that frame.
		if (garages[0].closeGarage)
		{
			garages[0].closeGarage = false;
			startOff = (rightOff = (leftOff = (upOff = (downOff = (brakeOff = (specialOff = false))))));
			isGarage = false;
			PublishResults();
			if (currentSelection == 1)
			{
				SetStartToolTip(playerSoapboxPage);
			}
			if (currentSelection == 0)
			{
				SetStartToolTip(playerHatPage);
			}
		}
		else
		{
			DoLeftAndRight();
			DoUpOrDown();
			if (InputManager.GetButtonUp((new InputActionScriptableObject[]
			{
				this.MenuAccept
			}), new int?(garages[0].player.id)))
			{
				startOff = true;
			}
			// brakeOff is latched by release only while it is still unset.
			if (!brakeOff)
			{
				if (InputManager.GetButtonUp((new InputActionScriptableObject[]
				{
					this.MenuDown,
					this.MenuLeft
				}), new int?(garages[0].player.id)))
				{
					brakeOff = true;
				}
			}
		}
		// The latches clear only once all six are set, so a direction stays blocked until the
		// others have been latched as well.
		if (upOff && leftOff && startOff && downOff && rightOff && brakeOff)
		{
			startOff = (rightOff = (leftOff = (upOff = (downOff = (brakeOff = (specialOff = false))))));
		}
	}

	/// <summary>
	/// A step fires only at full deflection, with the axis at 1 or beyond, or -1 or beyond;
	/// anything less counts as neutral. After a right step rightOff stays set, and further right
	/// steps wait until a MenuLeft release also sets leftOff, which clears both.
	/// </summary>
	public void DoLeftAndRight()
	{
		if (playerColor == playerSoapbox)
		{
			Debug.LogWarning("Skip same");
		}
		if (currentSelection == 1 && 1f <= InputManager.GetAxis((new InputActionScriptableObject[]
		{
			this.MoveHorizontal
		}), true, new int?(garages[0].player.id)))
		{
			if (!rightOff)
			{
				rightOff = true;
				CustomSounds.PlayUIScroll();
				// Either direction calls garages[0].SwitchSoapbox and refreshes the tooltip for
				// playerSoapboxPage.
				garages[0].SwitchSoapbox();
				SetStartToolTip(playerSoapboxPage);
			}
		}
		else if (currentSelection == 1 && -1f >= InputManager.GetAxis((new InputActionScriptableObject[]
		{
			this.MoveHorizontal
		}), true, new int?(garages[0].player.id)))
		{
			if (!leftOff)
			{
				leftOff = true;
				CustomSounds.PlayUIScroll();
				garages[0].SwitchSoapbox();
				SetStartToolTip(playerSoapboxPage);
			}
		}
		else
		{
			if (InputManager.GetButtonUp((new InputActionScriptableObject[]
			{
				this.MenuRight
			}), new int?(garages[0].player.id)))
			{
				rightOff = true;
			}
			if (InputManager.GetButtonUp((new InputActionScriptableObject[]
			{
				this.MenuLeft
			}), new int?(garages[0].player.id)))
			{
				leftOff = true;
			}
			if (rightOff && leftOff)
			{
				rightOff = (leftOff = false);
			}
		}
		// The hat block runs after the soapbox block in the same call and shares rightOff and
		// leftOff, so a step latched above blocks a second step here.
		if (currentSelection == 0 && 1f <= InputManager.GetAxis((new InputActionScriptableObject[]
		{
			this.MoveHorizontal
		}), true, new int?(garages[0].player.id)))
		{
			if (!rightOff)
			{
				rightOff = true;
				CustomSounds.PlayUIScroll();
				garages[0].SwitchHat();
				SetStartToolTip(playerHatPage);
				return;
			}
		}
		else if (-1f >= InputManager.GetAxis((new InputActionScriptableObject[]
		{
			this.MoveHorizontal
		}), true, new int?(garages[0].player.id)))
		{
			if (!leftOff)
			{
				leftOff = true;
				CustomSounds.PlayUIScroll();
				garages[0].SwitchHat();
				SetStartToolTip(playerHatPage);
				return;
			}
		}
		else
		{
			if (InputManager.GetButtonUp((new InputActionScriptableObject[]
			{
				this.MenuRight
			}), new int?(garages[0].player.id)))
			{
				rightOff = true;
			}
			if (InputManager.GetButtonUp((new InputActionScriptableObject[]
			{
				this.MenuLeft
			}), new int?(garages[0].player.id)))
			{
				leftOff = true;
			}
			if (rightOff && leftOff)
			{
				rightOff = (leftOff = false);
			}
		}
	}

	/// <summary>
	/// Full up or down deflection scrolls, once per latch, every wardrobe button that matches the
	/// selection. Neutral input latches on MenuUp and MenuDown releases, and once both are latched
	/// it clears them and returns without flagging a model update.
	/// </summary>
	public void DoUpOrDown()
	{
		if (1f <= InputManager.GetAxis((new InputActionScriptableObject[]
		{
			this.MoveVertical
		}), true, new int?(garages[0].player.id)))
		{
			if (!upOff)
			{
				upOff = true;
				foreach (Transform child in this.wardrobe.CosmeticContainer)
				{
					WardrobeButtons component = child.GetComponent<WardrobeButtons>();
					if (component != null)
					{
						// For hats, only CosmeticButtons whose item is a Hat scroll. For
						// soapboxes, scrolling up needs a Zeepkist SoapboxButton.
						if (currentSelection == 0)
						{
							CosmeticButton cosmeticButton = component as CosmeticButton;
							if (cosmeticButton != null && cosmeticButton.cosmeticItem.CosmeticType == CosmeticItemBase.CosmeticItemTypeEnum.Hat)
							{
								component.ScrollUp();
							}
						}
						else if (currentSelection == 1)
						{
							SoapboxButton soapboxButton = component as SoapboxButton;
							if (soapboxButton != null && soapboxButton.soapboxItem.CosmeticType == CosmeticItemBase.CosmeticItemTypeEnum.Zeepkist)
							{
								component.ScrollUp();
							}
						}
					}
				}
			}
		}
		else if (-1f >= InputManager.GetAxis((new InputActionScriptableObject[]
		{
			this.MoveVertical
		}), true, new int?(garages[0].player.id)))
		{
			if (!downOff)
			{
				downOff = true;
				foreach (Transform child2 in this.wardrobe.CosmeticContainer)
				{
					WardrobeButtons component2 = child2.GetComponent<WardrobeButtons>();
					if (component2 != null)
					{
						if (currentSelection == 0)
						{
							CosmeticButton cosmeticButton2 = component2 as CosmeticButton;
							if (cosmeticButton2 != null && cosmeticButton2.cosmeticItem.CosmeticType == CosmeticItemBase.CosmeticItemTypeEnum.Hat)
							{
								component2.ScrollDown();
							}
						}
						else if (currentSelection == 1 && component2 is SoapboxButton)
						{
							component2.ScrollDown();
						}
					}
				}
			}
		}
		else
		{
			if (InputManager.GetButtonUp((new InputActionScriptableObject[]
			{
				this.MenuUp
			}), new int?(garages[0].player.id)))
			{
				upOff = true;
			}
			if (InputManager.GetButtonUp((new InputActionScriptableObject[]
			{
				this.MenuDown
			}), new int?(garages[0].player.id)))
			{
				downOff = true;
			}
			if (upOff && downOff)
			{
				upOff = (downOff = false);
				return;
			}
		}
		// Both selections flag the poppetje for a redraw. It applies only if a didWeChange flag is
		// also set.
		if (currentSelection == 1)
		{
			shouldWeUpdateTheModel = true;
			return;
		}
		if (currentSelection == 0)
		{
			shouldWeUpdateTheModel = true;
		}
	}

	/// <summary>
	/// On a close request, the page-change flags are cleared so that AvonturenPoppetjeController
	/// does not reapply the garage's items.
	/// </summary>
	public void DoGraphics()
	{
		if (garages[0].closeGarage)
		{
			didWeChangeSoapboxPage = false;
			didWeChangeHatPage = false;
		}
		if (playerColor != 0)
		{
			garages[0].DisableGeneral();
		}
		// Setting currentSelection to 2 takes it out of both the hat and the soapbox branches of
		// the vertical input.
		currentSelection = 2;
		// Pages are enabled again only with playerColor 0 and only for the kind whose page
		// changed.
		if (didWeChangeHatPage && playerColor == 0)
		{
			garages[0].EnableHats();
		}
		if (didWeChangeSoapboxPage && playerColor == 0)
		{
			garages[0].EnableSoapboxes();
		}
	}
}
