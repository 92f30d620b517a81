/// <summary>
/// The screens of the controls settings.
/// </summary>
public enum Menus
{
    Bindings
}
