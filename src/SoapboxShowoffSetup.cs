/*
 * Holds references and switches set in the inspector; its only code is car, a read-only name for
 * setupScript.
 */
using Rewired;
using UnityEngine;

public class SoapboxShowoffSetup : MonoBehaviour
{
	public PlayerManager manager;

	public CosmeticWardrobe wardrobe;

	public SetupModelCar setupScript;

	public Object_Paraglider paraglider;

	public Object_Soapbox soapbox;

	public CosmeticColor material;

	public HatValues hat;

	public Material baseface;

	public bool useAdventureKist;

	public bool doRandomCosmetc;

	public bool renderParaglider;

	/// <summary>
	/// car and setupScript always return the same object.
	/// </summary>
	public SetupModelCar car => setupScript;
}
