/// <summary>
/// Names three modes a Bezier control point can be set to.
/// </summary>
public enum BezierControlPointMode
{
    Free,
    Aligned,
    Mirrored
}
