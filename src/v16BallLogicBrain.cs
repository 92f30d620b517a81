using System.Collections.Generic;
using UnityEngine;

public partial class v16BallLogicBrain : MonoBehaviour
{
    public enum LogicType1Enum{ regular, inverted, latch, latch_inverted, single_use, single_use_inverted }
    public enum LogicType2Enum{ AND, NAND, OR, NOR, XOR, XNOR }

    public BlockProperties properties;

    [Header("Gate Behavior")]
    public bool useTwoInputs;
    public LogicType2Enum logicType2;
    public LogicType1Enum logicType1;

    [Header("Triggers")]
    public BlockTriggerLogicGate input1;
    public GameObject input1selector; //this is the block goal property GameObject, assign it manually
    public GameObject input1glow; //this is the var_visual property GameObject, this activates when the trigger is hit
    public BlockTriggerLogicGate input2;
    public GameObject input2selector; //this is the block goal property GameObject, assign it manually
    public GameObject input2glow; //this is the var_visual property GameObject, this activates when the trigger is hit

    //first clone
    public Vector3 input1distanceAxis;
    public Vector3 input1heightAxis;
    public Vector3 input1localOffset;

    //second clone
    public Vector3 input2distanceAxis;
    public Vector3 input2heightAxis;
    public Vector3 input2localOffset;

    //positions
    public float height1;
    public float height2;
    public float distance1;
    public float distance2;

    [Header("Debug")]
    public bool latchFree;
    public bool latchCurrentlyActive;

    [Header("On/Off Gate Objects")]
    public int currentGateObject;
    public List<GameObject> gateObjects;

    [Header("Gates Are Fields")]
    public List<GameObject> fieldSelectors;
    public List<int> gatesWhichAreFields;

    [Header("Toggle Gate Objects")]
    public bool useToggleGate;
    public List<GameObject> gateObjects_on; //button ON
    public List<GameObject> gateObjects_off; //button OFF

    
    [Header("Ball Spawning")]
    public bool useAsBallSpawner;
    public bool spawnIce;

    public List<Rigidbody> balls_normal;
    public List<Rigidbody> balls_ice;
    public Transform ballSpawnPosition;

    //ball pool manager
    public List<Rigidbody> ballPool;

    public float ballTicker;

    public bool originalTriggerVisibility;

    [Header("Block Editor")]
    public GameObject blueTrigger1;
    public GameObject blueTrigger2;
    public GameObject redTrigger1;
    public GameObject redTrigger2;

    /// <summary>
    /// Trigger visibility and which players the triggers react to, shared by every gate.
    /// </summary>
    public static bool invisibleBlocks;
    public static int TriggerAffection;

    /// <summary>
    /// Number of inputs, as SetGateBehavior takes it.
    /// </summary>
    public enum TheBehaviorTypes { oneInput, twoInputs }

    /// <summary>
    /// Gate object to show, as SetGateType takes it.
    /// </summary>
    public enum TheColors { blue, red }

    public TheBehaviorTypes behavior
    {
        get => useTwoInputs ? TheBehaviorTypes.twoInputs : TheBehaviorTypes.oneInput;
        set => SetGateBehavior((int)value);
    }

    public TheColors gateType
    {
        get => (TheColors)currentGateObject;
        set => SetGateType((int)value);
    }

    [Header("Single Use")]
    public bool singleUseWasUsed;
    public bool previousWasUsed;

    /// <summary>
    /// 0 means one input: input2 is disabled and input1 works alone. Any other value enables both
    /// inputs and clears their single-input flag.
    /// </summary>
    public void SetGateBehavior(int newBehavior)
    {
        if (newBehavior == 0) //use only one input
        {
            useTwoInputs = false;
            input1.owner = this.gameObject;
            input1.useSingleInput = true; //input1 auto turns on
            input2.gameObject.SetActive(false); //input2 forced off
        }
        else //use 2 inputs
        {
            useTwoInputs = true;
            input1.owner = this.gameObject;
            input2.owner = this.gameObject;
            input1.useSingleInput = false;
            input2.useSingleInput = false;
            input2.gameObject.SetActive(true);
        }
    }

    public void SetSpawnIce(bool boolean)
    {
        spawnIce = boolean;
    }

    public void UpdateLocalInputPositions()
    {
        // The distance axis is scaled by height and the height axis by distance, so the names are
        // crossed. Keep the pairing as written, since it sets where the triggers sit.
        Vector3 vectorized = input1distanceAxis * height1;
        if(properties.UpsideDown == false) //set when loading the level
        {
            // The 4 units raise or lower the trigger by the same amount depending on whether the
            // block is upside down. UpsideDown must be set before this runs.
            vectorized.y += 4; //make the distance to the ground 0
        }
        else
        {
            vectorized.y -= 4; //make the distance to the ground 0
        }
        input1localOffset = vectorized + input1heightAxis * (distance1);
        input1.transform.localPosition = input1localOffset;

        // input2 is only placed when two inputs are in use. Its stored offset keeps its old value
        // otherwise.
        if (useTwoInputs == true)
        {
            vectorized = input2distanceAxis * height2;
            if (properties.UpsideDown == false) //set when loading the level
            {
                vectorized.y += 4; //make the distance to the ground 0
            }
            else
            {
                vectorized.y -= 4; //make the distance to the ground 0
            }
            input2localOffset = vectorized + input2heightAxis * (distance2);
            input2.transform.localPosition = input2localOffset;
        }
    }

    //height of the trigger, up/down
    public void SetTriggerHeighth(float _height1, float _height2)
    {
        height1 = _height1;
        height2 = _height2;
        UpdateLocalInputPositions();
    }

    public void SetTriggerPositions(float _distance1, float _distance2)
    {
        distance1 = _distance1;
        distance2 = _distance2;
        UpdateLocalInputPositions();
    }

    public void SetAffection(int _newAffection)
    {
        input1.affectsPlayerType = _newAffection;
        input2.affectsPlayerType = _newAffection;
    }
    public void SetTriggerVisibility(bool invisibleTriggers, bool registerAsOriginalValue)
    {
        input1.SetTriggerVisibility(invisibleTriggers);
        input2.SetTriggerVisibility(invisibleTriggers);
        if(registerAsOriginalValue == true) //set when loading the level
        {
            originalTriggerVisibility = invisibleTriggers;
        }
    }

    public void SetBallType(int newBall)
    {
        // Index 4 of gateObjects must exist, or this throws.
        gateObjects[4].SetActive(false); //disable fieldBall2

        if(newBall == 0)
        {
            useAsBallSpawner = false;
        }
        else
        {
            useAsBallSpawner = true;
        }
    }

    public void SetGateType(int newGate)
    {
        //logic type
        currentGateObject = newGate;
    }

    public void Restart()
    {
        singleUseWasUsed = false;
        previousWasUsed = false;
        if(useAsBallSpawner == true)
        {
            // Starting the ticker at a full cycle makes the first FixedUpdate spawn a ball
            // straight away.
            ballTicker = properties.ballCycle; //let it spawn on the first go
        }
    }

    public void FixedUpdate()
    {   
        if (useAsBallSpawner == true)
        {
            ballTicker += Time.deltaTime;

            if (ballTicker >= properties.ballCycle)
            {
                // Subtracting the cycle instead of zeroing it carries the extra time over, so the
                // spawn rate does not drift. At most one ball spawns per step.
                ballTicker -= properties.ballCycle;

                if (spawnIce == false) //normal ball
                {
                    if (balls_normal.Count > 0)
                    {
                        // A random ball is picked, but the pool ball is moved to the spawn point
                        // and the picked one goes to TriggerBallSpawn.
                        Rigidbody pickedBall = balls_normal[Random.Range(0, balls_normal.Count)];
                        Rigidbody poolball = GetPoolBall();
                        poolball.MovePosition(ballSpawnPosition.position);
                        poolball.MoveRotation(ballSpawnPosition.rotation);

                        TriggerBallSpawn(true, pickedBall);
                    }
                }
                else //ice ball
                {
                    if (balls_ice.Count > 0)
                    {
                        Rigidbody pickedBall = balls_ice[Random.Range(0, balls_ice.Count)];
                        Rigidbody poolball = GetPoolBall();
                        poolball.MovePosition(ballSpawnPosition.position);
                        poolball.MoveRotation(ballSpawnPosition.rotation);

                        TriggerBallSpawn(true, pickedBall);
                    }
                }
            }
        }

        bool logicSatisfied = false;
        logicSatisfied = IsLogicSatisfied();

        if (logicSatisfied == true)
        {
            foreach (GameObject obj in gateObjects_on) { obj.SetActive(true);  }
            foreach (GameObject obj in gateObjects_off) { obj.SetActive(false); }
        }
        else
        {
            foreach (GameObject obj in gateObjects_on) { obj.SetActive(false);  }
            foreach (GameObject obj in gateObjects_off) { obj.SetActive(true); }
        }
    }

    /// <summary>
    /// The oldest ball of the pool; it moves to the back, so the pool's balls are used in turn.
    /// </summary>
    public Rigidbody GetPoolBall()
    {
        Rigidbody ball = ballPool[0];
        ballPool.RemoveAt(0);
        ballPool.Add(ball);
        return ball;
    }

    /// <summary>
    /// Spawning shows the ball at the spawn point at rest; otherwise the ball is hidden.
    /// </summary>
    public void TriggerBallSpawn(bool spawn, Rigidbody ball)
    {
        ball.gameObject.SetActive(spawn);
        if (spawn)
        {
            ball.position = ballSpawnPosition.position;
            ball.rotation = ballSpawnPosition.rotation;
            ball.velocity = Vector3.zero;
            ball.angularVelocity = Vector3.zero;
        }
    }

    public bool IsLogicSatisfied()
    {
        // Each call uses up the hits from this step: allowdFrame is cleared and hitNumber is reset
        // to 0 further down, so the gate reacts to one step of hits at a time.
        bool logicSatisfied = false; //is set true if the conditions of the current logic mode are met

        //Run input 1
        if (input1.allowdFrame == true)
        {
            input1.hitNumber += 1;
            if(input1.latchInput == true)
            {
                latchCurrentlyActive = true;
            }
        }
        input1.allowdFrame = false;

        //Run input 2
        if (input2.allowdFrame == true)
        {
            input2.hitNumber += 1;
            if(input2.latchInput == true)
            {
                latchCurrentlyActive = true;
            }
        }
        input2.allowdFrame = false;

        //INPUT1 logic
        if (useTwoInputs == false)
        {
            if((logicType1 == LogicType1Enum.regular) || (logicType1 == LogicType1Enum.single_use)) //regular
            {
                if (input1.hitNumber > 0)
                {
                    logicSatisfied = true;
                }
            }
            else if((logicType1 == LogicType1Enum.inverted) || (logicType1 == LogicType1Enum.single_use_inverted))//inverted
            {
                if (input1.hitNumber == 0)
                {
                    logicSatisfied = true;
                }
            }
            else //latch
            {
                if(latchCurrentlyActive == true)
                {
                    logicSatisfied = true;
                }
            }
        }
        else
        {
            if(logicType2 == LogicType2Enum.AND) //AND
            {
                if((input1.hitNumber > 0) && (input2.hitNumber > 0))
                {
                    logicSatisfied = true;
                }
            }
            else if(logicType2 == LogicType2Enum.NAND) //NAND
            {
                if (!((input1.hitNumber > 0) && (input2.hitNumber > 0)))
                {
                    logicSatisfied = true;
                }
            }
            else if(logicType2 == LogicType2Enum.OR) //OR
            {
                if((input1.hitNumber > 0) || (input2.hitNumber > 0))
                {
                    logicSatisfied = true;
                }
            }
            else if(logicType2 == LogicType2Enum.NOR) //NOR
            {
                if(!((input1.hitNumber > 0) || (input2.hitNumber > 0)))
                {
                    logicSatisfied = true;
                }
            }
            else if(logicType2 == LogicType2Enum.XOR) //XOR
            {
                // XOR counts hits, not inputs. Two hits on one input, or one hit on each, both
                // fail the test, because only a total of exactly one passes.
                if((input1.hitNumber + input2.hitNumber == 1))
                {
                    logicSatisfied = true;
                }
            }
            else if(logicType2 == LogicType2Enum.XNOR) //XNOR
            {
                if((input1.hitNumber > 0) == (input2.hitNumber > 0))
                {
                    logicSatisfied = true;
                }
            }
        }

        // Once a latch input has fired, the output stays true whatever the gate type, until
        // latchCurrentlyActive is cleared.
        if (latchCurrentlyActive == true) { logicSatisfied = true; }

        //handle single use
        if(logicSatisfied == true)
        {
            if((logicType1 == LogicType1Enum.single_use) || (logicType1 == LogicType1Enum.single_use_inverted))
            {
                singleUseWasUsed = true;
            }
        }

        // previousWasUsed holds last step's singleUseWasUsed, so a single-use gate passes for the
        // step it fires in and is blocked from the next step on, until Restart clears both flags.
        if((singleUseWasUsed == true)&&(previousWasUsed == true))
        {
            logicSatisfied = false;
        }

        //reset the player counter
        input1.hitNumber = 0;
        input2.hitNumber = 0;

        //set components
        input1.latchInput = false;
        input2.latchInput = false;
        // While latched, the triggers and glows are hidden on every step.
        if(latchCurrentlyActive == true)
        {
            useToggleGate = true;
            input1.SetTriggerVisibility(false);
            input2.SetTriggerVisibility(false);
            input1glow.SetActive(false);
            input2glow.SetActive(false);
        }

        previousWasUsed = singleUseWasUsed;

        return logicSatisfied;
    }
}
