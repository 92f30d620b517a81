
/// <summary>
/// Both entry points are empty, so buttons wired to them do nothing.
/// </summary>
public class LevelEditorUI : BaseUI
{
    public void StartLevelEditor()
    {
    }

    public void StartWorkshopEditor() 
    { 
    }
}
