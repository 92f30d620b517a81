public class SurfaceAndSlippin
{
    public SurfaceParticleType whichSurface;
    public bool isSlipping;
}
