/*
 * Serializable JSON shapes for level data: three small float holders and a set of block property
 * maps. CV3 and CC3 treat their floats as 0–255 channels when making a Color with full alpha.
 * Their ConvertTo methods overwrite the instance and return it, so they can be chained.
 * PropertyDictionariesJSON holds four maps with short JSON names that are omitted when null; its
 * typed get and set methods use those fields directly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

[Serializable]
public class CV3
{
	public float x;

	public float y;

	public float z;

	public CV3()
	{
	}

	public CV3(float x, float y, float z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public UnityEngine.Vector3 ConvertToVector3()
	{
		return new UnityEngine.Vector3(x, y, z);
	}

	public CV3 ConvertToCV3(UnityEngine.Vector3 input)
	{
		x = input.x;
		y = input.y;
		z = input.z;
		return this;
	}

	public UnityEngine.Color ConvertToColor()
	{
		// Example: x 255, y 128, z 0 gives roughly (1, 0.5, 0, 1).
		return new UnityEngine.Color(x / 255f, y / 255f, z / 255f, 1f);
	}
}
[Serializable]
public class CC3
{
	public float r;

	public float g;

	public float b;

	public CC3()
	{
	}

	public CC3(float r, float g, float b)
	{
		this.r = r;
		this.g = g;
		this.b = b;
	}

	public UnityEngine.Vector3 ConvertToVector3()
	{
		return new UnityEngine.Vector3(r, g, b);
	}

	public CC3 ConvertToCC3(UnityEngine.Vector3 input)
	{
		r = input.x;
		g = input.y;
		b = input.z;
		return this;
	}

	public UnityEngine.Color ConvertToColor()
	{
		return new UnityEngine.Color(r / 255f, g / 255f, b / 255f, 1f);
	}
}
[Serializable]
public class CV2
{
	public float x;

	public float y;

	public UnityEngine.Vector2 ConvertToVector2()
	{
		return new UnityEngine.Vector2(x, y);
	}

	public CV2 ConvertToCV2(UnityEngine.Vector2 input)
	{
		x = input.x;
		y = input.y;
		return this;
	}
}
[Serializable]
public class PropertyDictionariesJSON
{
	[JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
	public Dictionary<string, float> f;

	[JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
	public Dictionary<string, int> n;

	[JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
	public Dictionary<string, string> t;

	[JsonPropertyAttribute(NullValueHandling = NullValueHandling.Ignore)]
	public Dictionary<string, bool> b;

	// The block editors read and write the maps by these names.
	[JsonIgnore] public Dictionary<string, float> floatValues => f ??= new Dictionary<string, float>();
	/// <summary>
	/// Like floatValues, each accessor creates its map on first read and never returns null. The
	/// raw field stays null until then, so it is left out of the JSON.
	/// </summary>
	[JsonIgnore] public Dictionary<string, int> intValues => n ??= new Dictionary<string, int>();
	[JsonIgnore] public Dictionary<string, string> stringValues => t ??= new Dictionary<string, string>();
	[JsonIgnore] public Dictionary<string, bool> boolValues => b ??= new Dictionary<string, bool>();

	public PropertyDictionariesJSON Clone()
	{
		// The maps are rebuilt as new dictionaries, so adding or removing keys on the clone leaves
		// the original alone. Copying requires f, n and t to be non-null.
		PropertyDictionariesJSON propertyDictionariesJSON = new PropertyDictionariesJSON();
		propertyDictionariesJSON.f = new Dictionary<string, float>();
		propertyDictionariesJSON.f = new Dictionary<string, float>(f);
		propertyDictionariesJSON.n = new Dictionary<string, int>();
		propertyDictionariesJSON.n = new Dictionary<string, int>(n);
		propertyDictionariesJSON.t = new Dictionary<string, string>();
		propertyDictionariesJSON.t = new Dictionary<string, string>(t);
		return propertyDictionariesJSON;
	}

	public bool ContainsFloatKey(string key)
	{
		return f.ContainsKey(key);
	}

	public bool ContainsIntKey(string key)
	{
		return n.ContainsKey(key);
	}

	public bool ContainsStringKey(string key)
	{
		return t.ContainsKey(key);
	}

	/// <summary>
	/// With noActuallyRemoveIt true, Add is called unconditionally and throws on an existing key;
	/// otherwise the value is inserted or overwritten.
	/// </summary>
	public void SetFloatDictionaryValue(string key, float value, bool noActuallyRemoveIt = false)
	{
		if (noActuallyRemoveIt)
		{
			f.Add(key, value);
		}
		else if (f.ContainsKey(key))
		{
			f[key] = value;
		}
		else
		{
			f.Add(key, value);
		}
	}

	public float GetFloatDictionaryValue(string key)
	{
		// A missing key reads as 0.
		if (f.ContainsKey(key))
		{
			return f[key];
		}
		return 0f;
	}

	public void SetIntDictionaryValue(string key, int value, bool noActuallyRemoveIt = false)
	{
		if (noActuallyRemoveIt)
		{
			n.Add(key, value);
		}
		else if (n.ContainsKey(key))
		{
			n[key] = value;
		}
		else
		{
			n.Add(key, value);
		}
	}

	public int GetIntDictionaryValue(string key)
	{
		if (n.ContainsKey(key))
		{
			return n[key];
		}
		return 0;
	}

	public void SetBoolDictionaryValue(string key, bool value, bool noActuallyRemoveIt = false)
	{
		if (noActuallyRemoveIt)
		{
			// Bools are stored as 1 or 0 in the int map n.
			n.Add(key, value ? 1 : 0);
		}
		else if (n.ContainsKey(key))
		{
			n[key] = (value ? 1 : 0);
		}
		else
		{
			n.Add(key, value ? 1 : 0);
		}
	}

	public bool GetBoolDictionaryValue(string key)
	{
		// The string map also counts: "true", "1", "yes", "y" or "on", in any case, make the
		// result true. Example: n holds 0 and t holds "Yes", giving true.
		string text = (t != null && t.ContainsKey(key) && t[key] != null) ? t[key].ToLowerInvariant() : "";
		bool flag = text == "true" || text == "1" || text == "yes" || text == "y" || text == "on";
		if (n.ContainsKey(key))
		{
			// An int entry counts only when it is exactly 1, so 2 reads as false unless the string
			// map says otherwise.
			return n[key] == 1 || flag;
		}
		return false || flag;
	}

	public void SetStringDictionaryValue(string key, string value, bool noActuallyRemoveIt = false)
	{
		if (noActuallyRemoveIt)
		{
			t.Add(key, value);
		}
		else if (t.ContainsKey(key))
		{
			t[key] = value;
		}
		else
		{
			t.Add(key, value);
		}
	}

	public string GetStringDictionaryValue(string key)
	{
		if (t.ContainsKey(key))
		{
			return t[key];
		}
		// A missing key reads as "Off".
		return "Off";
	}
}
