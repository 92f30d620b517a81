using UnityEngine;

/// <summary>
/// Hands tags from a tag register to the scene's ExtendedTagsManager, keyed by the tagged object.
/// </summary>
public static class ExtendedTagsHandler
{
    public static void ReceiveTags(Component component, ExtendedTagsManager.ExtendedTag tags)
    {
        ExtendedTagsManager manager = Object.FindObjectOfType<ExtendedTagsManager>();
        if (manager != null)
        {
            manager.RegisterDictionary(component.GetInstanceID(), tags);
        }
    }
}
