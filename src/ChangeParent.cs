/*
 * Declares an empty MonoBehaviour component with no fields and no methods.
 */
using UnityEngine;

public class ChangeParent : MonoBehaviour
{
}
