/// <summary>
/// One entry of a localization table, looked up without throwing.
/// </summary>
public class LocalizedStringWrapper
{
    public string table;
    public string key;
    public string context;

    public LocalizedStringWrapper(string table, string key, string context)
    {
        this.table = table;
        this.key = key;
        this.context = context;
    }

    /// <summary>
    /// The translation of key, or key itself when it has none.
    /// </summary>
    public string GetLocalizedStringSafe()
    {
        return Localization.GetLocalizedText(key);
    }
}
