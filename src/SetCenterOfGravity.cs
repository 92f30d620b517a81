using UnityEngine;

/// <summary>
/// Holds the rigidbody and the offroad and glider centre-of-gravity points for the kart.
/// </summary>
public class SetCenterOfGravity : MonoBehaviour
{
    public GameObject car;

    [Header("Zeepkist Only")]
    public Rigidbody rb;
    public Transform offroadCOG;
    public Transform paragliderCOG;

    [Header("Chassis")]
    public Transform chassisCenter;
    /// <summary>
    /// Where the chassis centre starts; setup offsets chassisCenter from it.
    /// </summary>
    public Transform chassisCenterStart;
    public int currentFlag;

    public void Start()
    {
        SetToDefaultCOG();
    }

    public void Update()
    {
        
    }

    /// <summary>
    /// The rigidbody's centre of mass goes to the chassis centre.
    /// </summary>
    public void SetToDefaultCOG()
    {
        currentFlag = 0;
        rb.centerOfMass = rb.transform.InverseTransformPoint(chassisCenter.position);
    }

    public void SetToOffroadCOG()
    {
        currentFlag = 1;
        rb.centerOfMass = rb.transform.InverseTransformPoint(offroadCOG.position);
    }

    public void SetToParagliderCOG()
    {
        currentFlag = 2;
        rb.centerOfMass = rb.transform.InverseTransformPoint(paragliderCOG.position);
    }

    /// <summary>
    /// State 1 (offroad) and state 3 (paraglider) have their own centre; every other state has the
    /// default.
    /// </summary>
    public void SetWheelState(byte newState)
    {
        if (newState == 1)
        {
            SetToOffroadCOG();
        }
        else if (newState == 3)
        {
            SetToParagliderCOG();
        }
        else
        {
            SetToDefaultCOG();
        }
    }

    public void OnDrawGizmos()
    {

    }
}
