/// <summary>
/// Surface kinds ending with None; Tarmac is 0 and so the default value.
/// </summary>
public enum SurfaceParticleType
{
    Tarmac,
    Grass,
    Sand,
    Ice,
    Snow,
    Wood,
    Metal,
    Mud,
    Flesh,
    Soap,
    None
}
