/*
 * An empty component with no fields and no behavior of its own.
 */
using UnityEngine;

public class CactusStickToRB : MonoBehaviour
{
}
