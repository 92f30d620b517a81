/*
 * A scene component exposing one gift collection in the inspector.
 */
using UnityEngine;

public class GiftCollection : MonoBehaviour
{
    public GiftCollectionClass giftClass;
}
