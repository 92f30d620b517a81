using System;

/// <summary>
/// A level's metadata under short keys, as the level hash and the workshop key values use it, and
/// its skybox: the profile and the custom sky objects as saved text.
/// </summary>
[Serializable]
public class v15DataJSON
{
	public string fo;
	public string f;
	public string c;
	public string g;
	public string n;
	public string t;
	public string av;
	public string bw;

	public int skybox;
	public string skyboxCustom;
}
