/*
 * Holds a player's worn cosmetic ids as strings; Clone copies it member by member, which gives an
 * independent sheet because strings cannot be changed in place.
 */
using System;

/// <summary>
/// The ids of the cosmetics a player wears, as text.
/// </summary>
[Serializable]
public class WardrobeSheet : ICloneable
{
	public string bod;

	public string soapbox;

	public string paraglider;

	public string scenery;

	public string cococircle;

	public string hat1;

	public string hat2;

	public string character;

	public string horn;

	/// <summary>
	/// Each int id becomes its decimal text, so 12 is stored as "12"; bod is not set here and stays
	/// null.
	/// </summary>
	public WardrobeSheet(int soapbox, int paraglider, int scenery, int cococircle, int hat1, int hat2, int character, int horn)
	{
		this.soapbox = soapbox.ToString();
		this.paraglider = paraglider.ToString();
		this.scenery = scenery.ToString();
		this.cococircle = cococircle.ToString();
		this.hat1 = hat1.ToString();
		this.hat2 = hat2.ToString();
		this.character = character.ToString();
		this.horn = horn.ToString();
	}

	public object Clone()
	{
		return MemberwiseClone();
	}
}
