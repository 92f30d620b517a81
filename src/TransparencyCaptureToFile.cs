/*
 * Empty MonoBehaviour; attaching it adds no state and no behavior.
 */
using UnityEngine;

public class TransparencyCaptureToFile : MonoBehaviour
{
}
