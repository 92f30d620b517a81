/*
 * Drives a race start light. RestartStartCountdown shows red and starts a timer that FixedUpdate
 * advances each physics step. After the block's liteBlueDelay the light shows red, then turns
 * orange a sixth of liteBlueDuration later. At two sixths it turns green, stops counting and calls
 * master.Go. Restart is hooked to the master's restart event in Start; it returns the lights to
 * red and the state to idle without starting the timer.
 */
using UnityEngine;

public class TrafficLightCountdown : MonoBehaviour
{
    [Header("References")]
    [SerializeField] public BlockProperties Properties;
    [SerializeField] public GameObject GreenLight;
    [SerializeField] public GameObject OrangeLight;
    [SerializeField] public GameObject RedLight;

    public GameMaster master;

    public bool doingStartCountdown = false;
    public int startCountdownState = 0;
    public float countdownTimer = 0;
    public bool debounce;


    public void Start()
    {
        // A block spawned from the level finds the race's master itself.
        if (!master)
        {
            master = FindObjectOfType<GameMaster>();
        }
        master.onRestart.AddListener(Restart);
    }

    public void Restart()
    {
        debounce = false;
        doingStartCountdown = false;
        countdownTimer = 0;
        startCountdownState = 0;
        GreenLight.SetActive(false);
        OrangeLight.SetActive(false);
        RedLight.SetActive(true);
    }

    public void RestartStartCountdown()
    {
        GreenLight.SetActive(false);
        OrangeLight.SetActive(false);
        RedLight.SetActive(true);
        debounce = false;
        doingStartCountdown = true; //lock the player
        countdownTimer = 0;
        startCountdownState = 0;
    }
    public void FixedUpdate()
    {
        if (doingStartCountdown)
        {
            // Inside FixedUpdate, Time.deltaTime gives the fixed step, so the timer tracks physics
            // time.
            countdownTimer += Time.deltaTime;
            if (startCountdownState == 0) //WAIT
            {
                if (countdownTimer >= Properties.liteBlueDelay)
                {
                    startCountdownState = 1;
                }
            }
            // These are separate ifs rather than else-ifs, so a long step can pass through several
            // states at once. With a delay of 1 and a duration of 3, orange comes at 1.5 seconds
            // and green at 2.0.
            if (startCountdownState == 1) //RED
            {
                RedLight.SetActive(true);
                OrangeLight.SetActive(false);
                GreenLight.SetActive(false);
                startCountdownState = 2;
            }
            if (startCountdownState == 2)
            {
                // 1/6f is float division. Written as 1/6 it would be integer division giving 0,
                // and orange would come right at the delay.
                if(countdownTimer >= Properties.liteBlueDelay + ((1/6f)*Properties.liteBlueDuration))
                { //ORANGE
                    RedLight.SetActive(false);
                    OrangeLight.SetActive(true);
                    GreenLight.SetActive(false);
                    startCountdownState = 3;
                }
            }
            if (startCountdownState == 3)
            {
                if (countdownTimer >= Properties.liteBlueDelay + ((2/6f) * Properties.liteBlueDuration))
                { //GREEN
                    RedLight.SetActive(false);
                    OrangeLight.SetActive(false);
                    GreenLight.SetActive(true);
                    // doingStartCountdown goes false here and the race goes, so FixedUpdate stops
                    // running the block and state 4 is never reached on a later step. The lights
                    // stay green unless the green step already passed the full duration.
                    doingStartCountdown = false; //unlock the player!
                    startCountdownState = 4;
                    master.Go();
                }
            }
            if (startCountdownState == 4)
            {
                if (countdownTimer >= Properties.liteBlueDelay + Properties.liteBlueDuration)
                { //OFF
                    RedLight.SetActive(false);
                    OrangeLight.SetActive(false);
                    GreenLight.SetActive(false);
                    // No branch tests -1, so the lights stay off until a restart resets the state.
                    startCountdownState = -1; //MAKE this state INACCESSABLE
                }
            }
        }
    }

}
