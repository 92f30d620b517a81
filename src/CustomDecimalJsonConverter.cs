using System;
using System.Globalization;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Write-only converter that writes whole decimals as "5.0" and not "5", always with an invariant
/// culture.
/// </summary>
public class CustomDecimalJsonConverter : JsonConverter
{
	public override bool CanRead
	{
		get
		{
			return false;
		}
	}

	public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
	{
		return serializer.Deserialize(reader, objectType);
	}

	public override bool CanConvert(Type objType)
	{
		if (objType == typeof(decimal))
		{
			return true;
		}
		return false;
	}

	public override void WriteJson(JsonWriter jWriter, object value, JsonSerializer jSerializer)
	{
		if (value is decimal && IsWholeValue(value))
		{
			Debug.Assert(jWriter != null, "CustomDecimalJsonConverter ERROR: jWriter is null");
			jWriter.WriteRawValue(((decimal)value).ToString("F1", CultureInfo.InvariantCulture));
			return;
		}
		// The converter removes itself from the serializer so that the fallback Serialize call
		// does not recurse into it. It is put back at its place once that call returns.
		int index = jSerializer.Converters.IndexOf(this);
		jSerializer.Converters.Remove(this);
		try
		{
			jSerializer.Serialize(jWriter, value);
		}
		finally
		{
			if (index >= 0)
			{
				jSerializer.Converters.Insert(index, this);
			}
		}
	}

	public static bool IsWholeValue(object value)
	{
		// Example: 3.50 truncates to 3, so it is not whole; 4.00 truncates to 4, so it is whole.
		decimal num = (decimal)Convert.ChangeType(value, typeof(decimal));
		return decimal.Truncate(num) == num;
	}
}
