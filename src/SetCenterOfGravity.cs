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
        
    }

    public void Update()
    {
        
    }

    public void SetToDefaultCOG()
    {

    }

    public void SetToOffroadCOG()
    {

    }

    public void SetToParagliderCOG()
    {

    }

    public void SetWheelState(byte newState)
    {

    }

    public void OnDrawGizmos()
    {

    }
}
