/*
 * References for the add-level entry: a button, a name text and a thumbnail.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class WorkshopAddLevelObject : MonoBehaviour
{
    public GenericButton buttonThing;
    public TextMeshProUGUI addLevel_name;
    public Image addLevel_thumbnail;
}
