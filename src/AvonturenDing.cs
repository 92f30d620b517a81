/*
 * Stands for one adventure level on the map. It loads the level's progress, draws a level card on
 * a canvas and tints its button light by progress. Each frame Update measures the ground distance
 * from the koning figure to the button and calls CloseEnough or TooFar, which set
 * isCloseEnoughForInteraction and show or hide the card. The AvonturenDingCanvas it assigns itself
 * to reads that flag and allowInteraction to start the level, and win state comes from the save
 * file that SaveStorage.ReadFromFile returns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class AvonturenDing : MonoBehaviour
{

    [Header("Required")]
    public AvonturenKaartScript koning;
    public Transform buttonTransform;
    public MeshRenderer buttonLight;

    /*************************/
    //////// Level prefab ////////
    /*************************/

    [Header("Level Prefab")]

    public LevelScriptableObject GlobalLevel;

    /// <summary>
    /// Its UID keys the progression lookups in Awake, and its id keys the save file and the
    /// unlockedLevels lookups.
    /// </summary>
    public AdventureLevelScriptableObject theLevel;

    /*************************/
    //////// Our personal best / unlocks ////////
    /*************************/

    [Header("Unlocks")]

    public float personalBest;

    public Renderer starRenderer;
    public Renderer checkmarkRenderer;

    public Image unlockBackgroundImage;
    public GameObject panel_unlocks;

    public bool won;

    public bool unlockedAllUnlocks;

    public Image levelWonBackgroundImage;

    public List<AvonturenDing> levelsThatGetUnlocked;

    public Material lockedMaterial;
    public Material unlockedMaterial;
    public Material completedMaterial;

    /*************************/
    //////// Level data for patching into the UI on the canvas ////////
    /*************************/

    [Header("Level Canvas")]

    public TextMeshProUGUI label_name;
    public TextMeshProUGUI label_time;
    public TextMeshProUGUI label_personalBest;

    public Image thumbnail;

    public GameObject panel_main;
    public GameObject panel_levelNotUnlocked;
    public TextMeshProUGUI garageText;

    /*************************/
    //////// Click detection ////////
    /*************************/

    [Header("Canvas")]

    public float dist_invisible;
    public float dist_visible;

    public AvonturenDingCanvas canvasScript;
    public RectTransform canvas;
    public TextMeshProUGUI canvasDebug;
    public AnimationCurve curve;

    public Sprite toggleON, toggleOFF;

    /*************************/
    //////// Preprogrammed clicks ////////
    /*************************/

    [Header("Preprogrammed Clicks")]

    public bool backToMainMenu;

    public bool goToGarage;

    public bool isCloseEnoughForInteraction;

    /// <summary>
    /// Set when AvonturenDingCanvas starts this level, which keeps the same marker from starting it
    /// again.
    /// </summary>
    public bool startedThisLevel;

    /*************************/
    //////// Interactions ////////
    /*************************/

    public bool allowInteraction;





    /// <summary>
    /// Takes the level's state from the progression: its best time, the medal of it, and whether
    /// the level may be entered (a level with no previous levels, or one that was unlocked).
    /// </summary>
    public void Awake()
    {
        ProgressionManager progression = ProgressionManager.Instance;
        ProgressionManager.AdventureTime best = progression.GetAdventureTime(theLevel.UID);
        personalBest = (best != null) ? best.Time : 0f;
        label_time.text = (best != null) ? "Best " + Appeaser.ConvertToRaceTime(best.Time) + " - " + progression.GetAdventureMedal(theLevel) : "";
        allowInteraction = theLevel.PreviousLevels.Count == 0 || progression.HasLevelUnlocked(theLevel.UID);
    }



    /// <summary>
    /// Counts the items whose GetUnlock is true and compares that with the list size, so an empty
    /// list returns true.
    /// </summary>
    public bool IsEverythingUnlocked(List<CosmeticItemBase> itemList)
    {

        int howMany = 0;

        for (int i = 0; i < itemList.Count; i++)
        {

            if (itemList[i].GetUnlock())
            {
                howMany++;
            }

        }

        if (howMany == itemList.Count)
        {
            return true;
        }
        else
        {
            return false;
        }

    }



    /// <summary>
    /// The level's own id is read without a ContainsKey check, so the save must hold an entry for
    /// it; the loop below checks each unlocked level's entry first.
    /// </summary>
    public void DetermineWon()
    {

        // Load json save state

        SaveStorage saveStorage = SaveStorage.ReadFromFile();

        // If our best score is higher than 0, then we've won !
        if (saveStorage.adventureProgress[theLevel.id.ToString()] > 0)
        {
            GetWon();
        }



        // Separate the all unlocked text color

        Boolean isAllUnlocked = true;
        // Becomes false at the first unlocked level that has no save entry or a value of 0 or
        // less; with no levels to unlock it stays true.
        for (int i = 0; i < levelsThatGetUnlocked.Count; i++)
        {

            if (!saveStorage.adventureProgress.ContainsKey(levelsThatGetUnlocked[i].theLevel.id.ToString()))
            {
                isAllUnlocked = false;
                break;
            }

            if (!(saveStorage.adventureProgress[levelsThatGetUnlocked[i].theLevel.id.ToString()] > 0))
            {
                isAllUnlocked = false;
                break;
            }

        }

    }



    public void Start()
    {

        canvasScript.ding = this;

        this.label_name.text = this.theLevel.name;

        // A best under 3 seconds, including the 0 set in Awake when no time exists, prints rounded
        // to two places, so 2.456 gives Best: 2.46s. Otherwise the label says collected only when
        // both trophy unlock sequences are completed.
        if (personalBest < 3)
        {
            string finalText = System.Math.Round((double)personalBest, 2).ToString();

            this.label_personalBest.text = "Best: " + finalText + "s";
        }
        else if ( !(theLevel.trophy.Item1.UnlockSequence1Completed && theLevel.trophy.Item1.UnlockSequence2Completed) )
        {
            this.label_personalBest.text = "3 stars\n(uncollected)";
        }
        else
        {
            this.label_personalBest.text = "3 stars\n(collected)";
        }

        DrawLevelCard();

        DetermineWon();

    }



    /// <summary>
    /// Won: star and checkmark take the completed material, the star's parent Animator plays the
    /// star state, and the checkmark's parent shows if the trophy is unlocked. Not won: both take
    /// the locked material and the checkmark's parent moves to local (0, 1, 0).
    /// </summary>
    public void DrawLevelCard()
    {

        this.garageText.text = "Level " + this.theLevel.garageNumber;

        if (this.GetWon())
        {
            this.starRenderer.gameObject.GetComponent<Renderer>().material = this.completedMaterial;
            this.starRenderer.gameObject.transform.parent.GetComponent<Animator>().Play("star");
            this.checkmarkRenderer.gameObject.GetComponent<Renderer>().material = this.completedMaterial;

            if (theLevel.trophy.Item1.GetUnlock())
            {
                this.checkmarkRenderer.gameObject.transform.parent.gameObject.SetActive(true);
            }
        }
        else
        {
            this.starRenderer.gameObject.GetComponent<Renderer>().material = this.lockedMaterial;
            this.checkmarkRenderer.gameObject.GetComponent<Renderer>().material = this.lockedMaterial;
            this.checkmarkRenderer.gameObject.transform.parent.gameObject.transform.localPosition = new Vector3(0f, 1f, 0);
        }

    }



    /// <summary>
    /// Reads the save file on every call; Update reaches it each frame within dist_visible, and
    /// DrawLevelCard in CloseEnough reads it again.
    /// </summary>
    public bool GetWon()
    {
        // Get our save data
        SaveStorage saveStorage = SaveStorage.ReadFromFile();

        // Do we have prize money?
        if (saveStorage.adventureProgress[theLevel.id.ToString()] > 0)
        {
            return true;
        }
        else
        {
            return false;
        }


    }

    public void CloseEnough()
    {

        // Each call reassigns the canvas script's marker, so a canvas script shared by several
        // markers points at whichever one called last.
        canvasScript.ding = this;

        // Runs every frame within dist_visible, so the card is redrawn and its panels reset each
        // frame.
        this.isCloseEnoughForInteraction = true;

        // Draw the level card
        DrawLevelCard();

        // Load json save state
        SaveStorage saveStorage = SaveStorage.ReadFromFile();

        this.panel_main.gameObject.SetActive(true);

        this.label_name.gameObject.SetActive(true);
        this.thumbnail.gameObject.SetActive(true);
        this.panel_levelNotUnlocked.gameObject.SetActive(false);


    }

    public void TooFar()
    {

        canvasScript.ding = this;

        this.isCloseEnoughForInteraction = false;

        this.panel_main.gameObject.SetActive(false);

    }

    public void Update()
    {


        canvas.localPosition = new Vector3(0, 50, 0);

        RectTransform rect1 = this.canvas;
        rect1.sizeDelta = new Vector2(150f, 119f);

        Vector3 canvasPos = this.gameObject.transform.position;

        canvas.position = new Vector3(canvasPos.x, canvasPos.y, canvasPos.z);


        Vector3 kingSweetiePos = new Vector3(this.koning.transform.position.x, 0f, this.koning.transform.position.z);
        Vector3 ourBallPos = new Vector3(this.buttonTransform.position.x, 0f, this.buttonTransform.position.z);

        // Heights are zeroed first, so only x and z count. For example, with dist_visible 5 and
        // dist_invisible 8, a distance of 6 changes nothing.
        float currentDistance = Vector3.Distance(kingSweetiePos, ourBallPos);

        if (currentDistance <= dist_visible)
        {
            CloseEnough();
        }
        else if (currentDistance > dist_invisible)
        {
            TooFar();
        }

        if (currentDistance <= dist_visible)
        {
            // When near and the first tier prize is not fully completed, the light is green if
            // won, white if bought, and dim grey if unlockedLevels holds false. A completed prize
            // gives dim grey.
            if ( !(theLevel.unlockTierPrizes[0].Item1.UnlockSequence1Completed && theLevel.unlockTierPrizes[0].Item1.UnlockSequence2Completed) )
            {

                    bool isLevelBought = true;

                    // A failed lookup sets grey but leaves isLevelBought true, so the branches
                    // below repaint the light white, or green if won.
                    try
                    {
                        if (UserSaveContainerScript.Instance.unlockedLevels[theLevel.id.ToString()] == false)
                        {
                            isLevelBought = false;
                        }
                    }
                    catch (Exception)
                    {
                        this.buttonLight.material.color = new Color32(166, 166, 166, 87);
                    }

                if (GetWon())
                {

                    this.buttonLight.material.color = new Color32(69, 193, 89, 255);
                }
                else if (isLevelBought)
                {

                    this.buttonLight.material.color = new Color32(255, 255, 255, 255);
                }
                else if (!isLevelBought)
                {

                    this.buttonLight.material.color = new Color32(166, 166, 166, 87);
                }

            }
            else
            {
                this.buttonLight.material.color = new Color32(166, 166, 166, 87);
            }
        }
        else
        {

            // Far away, the light is faint white while the first tier prize is not fully
            // completed, and the same dim grey otherwise.
            if (!(theLevel.unlockTierPrizes[0].Item1.UnlockSequence1Completed && theLevel.unlockTierPrizes[0].Item1.UnlockSequence2Completed))
            {
                this.buttonLight.material.color = new Color32(255, 255, 255, 81);
            }
            else
            {
                this.buttonLight.material.color = new Color32(166, 166, 166, 87);
            }


        }

    }

    public void OnDrawGizmosSelected()
    {

        Gizmos.color = Color.green;
        // When the object is selected in the editor, draws the show radius in green and the hide
        // radius in red around the button.
        Gizmos.DrawWireSphere(this.buttonTransform.position, dist_visible);

        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(this.buttonTransform.position, dist_invisible);

    }

    /// <summary>
    /// Splits on commas only, with no quote handling. Input a,,b gives a, empty and b; ,a gives
    /// empty and a; and a, gives only a, since a trailing comma adds no field.
    /// </summary>
    public string[] FastCSVSplit(string line)
    {


        var result = new List<string>();
        int position = 0;
        char x;

        while (position < line.Length)
        {

            x = line[position];
            switch (x)
            {

                // Reached only for a comma at the start or right after another comma, because the
                // default case stops on a comma and the position++ below steps past it.
                case ',': // Delimiter
                    // End of field
                    result.Add("");
                    break;

                default:

                    // Unquoted field

                    int start = position;

                    while (position < line.Length)
                    {
                        x = line[position];
                        if (x == ',')
                        {
                            break;
                        }

                        position++;
                    }

                    int end = position;
                    result.Add(line.Substring(start, end - start));

                    break;

            }

            position++;
        }

        return result.ToArray();

    }

}
