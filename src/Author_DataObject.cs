/// <summary>
/// Holds an author's name, numeric StmID, collaborators text and a name override.
/// </summary>
public class Author_DataObject
{
    public string name;
    public ulong StmID;
    public string collaborators;
    public string nameOverride;
}
