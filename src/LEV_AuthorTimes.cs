using UnityEngine;

/// <summary>
/// The level's medal times as set by its author; changing them also fills the medal panel.
/// </summary>
public class LEV_AuthorTimes : MonoBehaviour
{
    public LEV_SetGoldSilverBronze medalPanel;

    public float goldAuthor;

    public float silverAuthor;

    public float bronzeAuthor;

    public void ChangeAllTo(float gold, float silver, float bronze)
    {
        goldAuthor = gold;
        silverAuthor = silver;
        bronzeAuthor = bronze;
        if (medalPanel != null)
        {
            medalPanel.SetTimes(gold, silver, bronze);
        }
    }
}
