/*
 * A list row for one workshop project: its data, a button, title and data texts, and a thumbnail.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class WorkshopLoadObject : MonoBehaviour
{
    public WorkshopConductor.WorkshopProject correspondingProject;
    public GenericButton buttonThing;
    public TextMeshProUGUI title;
    public TextMeshProUGUI data;
    public RawImage thumbnail;
}
