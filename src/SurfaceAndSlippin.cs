/// <summary>
/// Pairs a suspension handler with a slip flag and its surface type, read once in the constructor,
/// so later changes to handler.surface don't show here.
/// </summary>
public class SurfaceAndSlippin
{
    public SurfaceParticleType whichSurface;
    public bool isSlipping;
    public New_SuspensionHandler handler;

    public SurfaceAndSlippin(New_SuspensionHandler handler)
    {
        this.handler = handler;
        whichSurface = handler.surface;
    }
}
