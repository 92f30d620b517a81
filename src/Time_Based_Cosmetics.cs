/*
 * Shows the seasonal object matching the local date. Once per wall-clock second it hides all six
 * objects, turns the default one back on, and then also activates the one chosen by
 * GetCurrentSeason.
 */
using System;
using UnityEngine;

/*
 * Handles if Halloween, Christmas, Sinterklaas, Koningsdag etc. cosmetics are enabled.
 * 
 */
public class Time_Based_Cosmetics : MonoBehaviour
{
    public int currentSeason = 0; //Determines which cosmetic(s) this player can see.
    public GameObject default_thing;
    public GameObject sinterklaas_thing;
    public GameObject xmas_thing;
    public GameObject zennera_thing;
    public GameObject koning_thing;
    public GameObject halloween_thing;

    public PlayerManager manager;

    /// <summary>
    /// Starting at -1, which no Second value equals, makes the first Update always pick a season.
    /// </summary>
    public int previousSecond = -1;


    public DateTime now;

    void Awake()
    {
    }

    void Update()
    {
        now = DateTime.Now;

        if (previousSecond != now.Second)
        {
            previousSecond = now.Second;

            SetAllFalse();

            currentSeason = GetCurrentSeason();

            // The default object stays on in every season, alongside any seasonal one.
            default_thing.SetActive(true);

            switch (currentSeason)
            {
                case 0:
                    //None
                    break;
                case 1:
                    sinterklaas_thing.SetActive(true);
                    break;
                case 2:
                    xmas_thing.SetActive(true);
                    break;
                case 3:
                    zennera_thing.SetActive(true);
                    break;
                case 4:
                    koning_thing.SetActive(true);
                    break;
                case 5:
                    halloween_thing.SetActive(true);
                    break;
                default:
                    break;
            }
        }
    }

    void SetAllFalse()
    {
        default_thing.SetActive(false);
        sinterklaas_thing.SetActive(false);
        xmas_thing.SetActive(false);
        zennera_thing.SetActive(false);
        koning_thing.SetActive(false);
        halloween_thing.SetActive(false);
    }

    int GetCurrentSeason()
    {
        int month = now.Month;
        int day = now.Day;

        // Month 12 days 1–9 gives 1 and days 19–31 gives 2; months 1 and 2 give 3; month 4 days
        // 27–30 give 4; month 10 days 26–31 give 5. For example, month 12 day 12 falls between the
        // ranges and returns 0.
        if (month == 12 && (day > 0 && day <= 9))
        {
            return 1;
        }

        if (month == 12 && (day > 18 && day <= 31))
        {
            return 2;
        }
        if (month == 1 || month == 2)
        {
            return 3;
        }

        if (month == 4 && (day > 26 && day <= 30))
        {
            return 4;
        }

        if (month == 10 && (day > 25 && day <= 31))
        {
            return 5;
        }

        return 0;
    }

}
