/// <summary>
/// Tells the gizmo whether the mouse is over any of the editor's indicator arrows.
/// </summary>
public static class IndicatorArrow
{
    public static bool isAnyIndicatorArrowHovered;
}
