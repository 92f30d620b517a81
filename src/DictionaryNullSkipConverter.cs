/*
 * Reads a JSON object into a Dictionary<string, object> and drops every key whose value is null.
 * The value type is the target's second generic argument, or object when there isn't one. Each
 * value goes through the first serializer converter that claims that type and can read; if there
 * is none, the serializer reads it. Because CanWrite is false, Json.NET writes these dictionaries
 * with its default handling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

public class DictionaryNullskipConverter : JsonConverter
{
	public override bool CanRead
	{
		get
		{
			return true;
		}
	}

	public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		Type type = ((objectType.GenericTypeArguments.Length == 2) ? objectType.GenericTypeArguments[1] : typeof(object));
		JsonConverter jsonConverter = serializer.Converters.FirstOrDefault((JsonConverter c) => c.CanConvert(type));
		// Any token other than an object start throws.
		if (reader.TokenType != JsonToken.StartObject)
		{
			throw new Exception("Bad Json");
		}
		while (reader.Read() && reader.TokenType != JsonToken.EndObject)
		{
			string text = reader.Value.ToString();
			reader.Read();
			object value;
			if (reader.TokenType == JsonToken.Null)
			{
				value = null;
			}
			else if (jsonConverter != null && jsonConverter.CanRead)
			{
				value = jsonConverter.ReadJson(reader, type, null, serializer);
			}
			else
			{
				value = serializer.Deserialize(reader, type);
			}
			if (value != null)
			{
				dictionary[text] = value;
			}
		}
		return dictionary;
	}

	public override bool CanConvert(Type objType)
	{
		return typeof(IDictionary<string, object>).IsAssignableFrom(objType);
	}

	public override bool CanWrite
	{
		get
		{
			return false;
		}
	}

	public override void WriteJson(JsonWriter jWriter, object value, JsonSerializer jSerializer)
	{
		jSerializer.Serialize(jWriter, value);
	}
}
