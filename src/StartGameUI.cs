/*
 * Start menu that launches freeplay, splitscreen, adventure or online play, and opens and closes
 * the garage. Each Start… method disables the listed buttons, plays click sounds and runs a
 * coroutine that waits briefly. The coroutine then sets the matching PlayerManager mode flag and
 * loads the selected level. Online is the exception: it swaps the main menu for the multiplayer
 * lobby instead. OpenGarage spawns the garage building and a showcase car, and CloseGarage
 * destroys the building and reopens this menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Color = UnityEngine.Color;

public class StartGameUI : BaseUI
{
	public PlayerManager PlayerManager;
	public List<GenericButton> buttonsToDisableWhenGoingIntoAthing;


	[Header("Garage")] public GameObject mainMenuCanvas;
	public GameObject mainMenuCameras;
	public Transform garageLocation;
	public SoapboxShowoffSetup mainMenuCar;
	public v16_Garage inWorld_buildingPrefab;

	/// <summary>
	/// Set by OpenGarage and destroyed by DestroyBuilding. CloseGarageOrSteamRoom overwrites it
	/// with the building passed in before destroying.
	/// </summary>
	public v16_Garage currentBuilding;
	public GarageModifyMenuScript modifyMenuScript;



	public void OpenGarage()
	{
		WorldRevamper.FadeWorldDestroySpawnHallway(true);
		
		currentBuilding = Instantiate(inWorld_buildingPrefab,WorldRevamper.instance.env.pauseMenuGarageLocation);
		
		SoapboxShowoffSetup newThingy = Instantiate(mainMenuCar, garageLocation.position, garageLocation.rotation);
		
		// The spawned car's car component is handed to CarColorMenu. The showcase object itself is
		// not kept here.
		MenuSingleton<CarColorMenu>.Instance.startGameCarInGarage = newThingy.car;
	}

	/// <summary>
	/// Leaves the garage that OpenGarage placed, back to the start menu.
	/// </summary>
	public void CloseGarage()
	{
		CloseGarageOrSteamRoom(CameFrom.garage, currentBuilding);
	}

	/// <summary>
	/// Where the start menu is returned to from.
	/// </summary>
	public enum CameFrom
	{
		garage
	}

	/// <summary>
	/// Removes the building the player came back from and shows the start menu again.
	/// </summary>
	public void CloseGarageOrSteamRoom(CameFrom from, v16_Garage building)
	{
		// The given building replaces currentBuilding before the destroy, and the menu is then
		// shown again.
		currentBuilding = building;
		DestroyBuilding();
		OnOpen();
	}

	public void CloseStartMenu()
	{
		Close();
	}

	public void DestroyBuilding()
	{
		currentBuilding.DestroyBecauseISaidSo();
	}
	
	
	
	public override void Awake()
	{
		playerManager = this.PlayerManager;
		base.Awake();
		// While online, the fourth entry of buttons and the GenericButton at Background/Garage are
		// made temporarily non-interactable.
		if (Networker.Instance.IsOnline)
		{
			buttons[3].TemporarilyDisableInteractable = true;
			base.transform.Find("Background/Garage").GetComponent<GenericButton>().TemporarilyDisableInteractable=true;
		}
	}
	
	
	public void DisableButtons()
	{
		foreach (GenericButton but in buttonsToDisableWhenGoingIntoAthing)
		{
			but.TemporarilyDisableInteractable = true;
		}
	}

	
	public void StartFreeplay()
	{
		// The listed buttons are disabled before the coroutine starts, so they cannot be pressed
		// during the wait. StartSplitscreen, StartAdventure and StartOnline follow the same order.
		DisableButtons();
		FMODUnity.RuntimeManager.PlayOneShot("event:/UI/UIbuttonClick", 0f);
		base.StartCoroutine(this.AnimateToFreeplay());
		FMODUnity.RuntimeManager.PlayOneShot("event:/UI/UIbuttonClick", 0f);
	}

	public IEnumerator AnimateToFreeplay()
	{
		Debug.LogWarning("Starting Freeplay");

		
		
		// Online, the total wait is 0.2 + 0.1 = 0.3 seconds; offline it is 0.1 seconds.
		// Splitscreen and adventure wait the same way.
		if (Networker.Instance.IsOnline)
		{
			yield return new WaitForSeconds(.2f);
		}
		yield return new WaitForSeconds(.1f);
		Debug.LogWarning("Done waiting");
		
		// The mode flag is set before LoadSelectedLevel, so the load sees it.
		this.PlayerManager.isFreeplay = true;
		this.PlayerManager.LoadSelectedLevel();
	}
	
	public void StartSplitscreen()
	{
		DisableButtons();
		FMODUnity.RuntimeManager.PlayOneShot("event:/UI/UIbuttonClick", 0f);
		base.StartCoroutine(this.AnimateToSplitscreen());
		FMODUnity.RuntimeManager.PlayOneShot("event:/UI/UIbuttonClick", 0f);
	}

	public IEnumerator AnimateToSplitscreen()
	{
		Debug.LogWarning("Starting Splitscreen");
		if (Networker.Instance.IsOnline)
		{
			yield return new WaitForSeconds(.2f);
		}		yield return new WaitForSeconds(.1f);
		Debug.LogWarning("Done waiting");
		
		this.PlayerManager.isSplitscreen = true;
		this.PlayerManager.LoadSelectedLevel();
	}
	
	public void StartAdventure()
	{
		DisableButtons();

		FMODUnity.RuntimeManager.PlayOneShot("event:/UI/UIbuttonClick", 0f);
		base.StartCoroutine(this.AnimateToAdventure());
		FMODUnity.RuntimeManager.PlayOneShot("event:/UI/UIbuttonClick", 0f);
	}

	public IEnumerator AnimateToAdventure()
	{
		Debug.LogWarning("Starting Adventure");
		if (Networker.Instance.IsOnline)
		{
			yield return new WaitForSeconds(.2f);
		}		yield return new WaitForSeconds(.1f);
		Debug.LogWarning("Done waiting");
		
		this.PlayerManager.isAdventure = true;
		this.PlayerManager.LoadSelectedLevel();
	}
	public void StartOnline()
	{
		DisableButtons();

		FMODUnity.RuntimeManager.PlayOneShot("event:/UI/UIbuttonClick", 0f);
		base.StartCoroutine(this.AnimateToOnline());
		FMODUnity.RuntimeManager.PlayOneShot("event:/UI/UIbuttonClick", 0f);
	}

	/// <summary>
	/// Waits, then the online lobby screen takes the place of the main menu; it sets no mode flag and loads no level.
	/// </summary>
	public IEnumerator AnimateToOnline()
	{
		Debug.LogWarning("Starting Online");
		yield return new WaitForSeconds(.1f);
		Debug.LogWarning("Done waiting");

		// Hides the main menu object and its game object, shows the multiplayer lobby, then closes
		// this start menu.
		MainMenuUI mainMenu = UIManager.GetInstance().mainMenu;
		mainMenu.MenuObject.SetActive(false);
		mainMenu.gameObject.SetActive(false);
		mainMenu.multiplayerLobbyMenu.gameObject.SetActive(true);
		CloseStartMenu();
	}

}
