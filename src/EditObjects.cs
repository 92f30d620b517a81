using UnityEngine;

/// <summary>
/// The old editor's edit tool panel; the tool switcher shows and hides its GameObject.
/// </summary>
public class EditObjects : MonoBehaviour
{
}
