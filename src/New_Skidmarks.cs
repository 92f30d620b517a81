using UnityEngine;

/// <summary>
/// Skidmarks and particles of a wheel.
/// </summary>
public class New_Skidmarks : MonoBehaviour
{
    public New_CustomWheel tireScript;
    /// <summary>
    /// Skidmarks.
    /// </summary>
    [Header("Skidmarks")]
	public GameObject currentTireSkid;
	/// <summary>
	/// Tarmac particles.
	/// </summary>
	public ParticleSystem tarmacParticles;
    /// <summary>
    /// Ice particles.
    /// </summary>
    public ParticleSystem iceParticles;
	/// <summary>
	/// Skidmark lifetime, kept as a whole number.
	/// </summary>
	public int skidLifeTime;
	/// <summary>
	/// Amount of skidmarks able in the pool.
	/// </summary>
	public int skidPool;
	/// <summary>
	/// Skidmark ticker, used to go to the next one in the pool.
	/// </summary>
	public int skidTicker;
	/// <summary>
	/// Guard so a skidmark is not started more than once for the same skid.
	/// </summary>
	public bool skidDebounce;
	/// <summary>
	/// Previous surface.
	/// </summary>
	public int oldSurface;
	/// <summary>
	/// Whether we were on ground or not last frame.
	/// </summary>
	public bool oldGrounded;
	public GameObject skrrt;
}
