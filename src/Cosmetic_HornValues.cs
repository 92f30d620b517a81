/// <summary>
/// A horn as the garage menu shows it, with the localization key of its name.
/// </summary>
public class Cosmetic_HornValues : Object_Horn
{
    public string name_translation;
}
