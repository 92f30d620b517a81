/*
 * An empty MonoBehaviour with only its class declaration and no members.
 */
using UnityEngine;

public class SlightlyRandomRotationOnStart : MonoBehaviour
{
}
