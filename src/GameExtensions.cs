using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The game's own extension methods for vectors, keys, slot lists and event triggers.
/// </summary>
public static class GameExtensions
{
    /// <summary>
    /// Rounds each component to the nearest multiple, e.g. 2.3 to 2.5 for a multiple of 0.5.
    /// </summary>
    public static Vector3 RoundTo(this Vector3 v, float multiple)
    {
        return new Vector3(Mathf.Round(v.x / multiple) * multiple, Mathf.Round(v.y / multiple) * multiple, Mathf.Round(v.z / multiple) * multiple);
    }

    /// <summary>
    /// Rounds each component to the given number of decimals.
    /// </summary>
    public static Vector3 RoundTo(this Vector3 v, int decimals)
    {
        return new Vector3((float)Math.Round(v.x, decimals), (float)Math.Round(v.y, decimals), (float)Math.Round(v.z, decimals));
    }

    public static Vector3 WithY(this Vector3 v, float y)
    {
        return new Vector3(v.x, y, v.z);
    }

    public static Key ToKey(this KeyCode keyCode)
    {
        return new Key(keyCode);
    }

    /// <summary>
    /// Stacks the active slots from the top, each below the one before.
    /// </summary>
    public static void MoveSlotsToShowForCurrentSlotAmount(this List<RectTransform> slots)
    {
        float y = 0f;
        foreach (RectTransform slot in slots)
        {
            if (slot.gameObject.activeSelf)
            {
                slot.anchoredPosition = new Vector2(slot.anchoredPosition.x, -y);
                y += slot.sizeDelta.y;
            }
        }
    }

    /// <summary>
    /// The event triggers on the object and its children.
    /// </summary>
    public static HashSetGet<EventTrigger> FindObjectsOfTypeGetEventTriggers(this GameObject gameObject)
    {
        return new HashSetGet<EventTrigger>(gameObject.GetComponentsInChildren<EventTrigger>());
    }
}
