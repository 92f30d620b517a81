/// <summary>
/// Names three modes a spline walker can run in.
/// </summary>
public enum SplineWalkerMode
{
    Once,
    Loop,
    PingPong
}
