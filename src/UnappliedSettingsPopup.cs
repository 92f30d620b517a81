using UnityEngine;

/// <summary>
/// The yes/no popup of the bindings screen about changes that are not applied yet.
/// </summary>
public class UnappliedSettingsPopup : MonoBehaviour
{
}
