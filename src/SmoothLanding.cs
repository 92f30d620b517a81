/*
 * Holds references to a car, a player manager and a layer mask; its Start, Update and FixedUpdate
 * bodies are empty.
 */
using UnityEngine;

public class SmoothLanding : MonoBehaviour
{

    public New_ControlCar cc;

    public PlayerManager manager;

    public LayerMask layerMask;

    public void Start()
    {

       
        
    }

    public void Update()
    {
        
    }

    public void FixedUpdate()
    {

        
    }
}
