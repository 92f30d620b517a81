/*
 * Holds inspector data only: block properties, the game master, particle systems and two float
 * lists of base rates.
 */
using System.Collections.Generic;
using UnityEngine;

public class BlockLoadParticleSettings : MonoBehaviour
{
	public BlockProperties properties;

	public GameMaster master;

	public List<ParticleSystem> allParticleSystems;

	public List<float> timeRateMaxBase;

	public List<float> distanceRateMaxBase;
}
