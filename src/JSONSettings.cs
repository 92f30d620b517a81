/*
 * Builds the two Json.NET settings used for level data. Both ignore unknown members, nulls and
 * default values, and write no reference or type metadata. Only the zeeplevel settings add
 * CustomDecimalJsonConverter, so a whole decimal such as 3 is written as 3.0.
 */
using Newtonsoft.Json;

public static class JSONSettings
{
	public static JsonSerializerSettings GetZeeplevelSettings()
	{
		return new JsonSerializerSettings
		{
			MissingMemberHandling = MissingMemberHandling.Ignore,
			NullValueHandling = NullValueHandling.Ignore,
			Converters = 
			{
				new CustomDecimalJsonConverter()
			},
			DefaultValueHandling = DefaultValueHandling.Ignore,
			PreserveReferencesHandling = PreserveReferencesHandling.None,
			ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
			TypeNameHandling = TypeNameHandling.None
		};
	}

	public static JsonSerializerSettings GetNoSelfReferencesNo()
	{
		return new JsonSerializerSettings
		{
			MissingMemberHandling = MissingMemberHandling.Ignore,
			NullValueHandling = NullValueHandling.Ignore,
			DefaultValueHandling = DefaultValueHandling.Ignore,
			PreserveReferencesHandling = PreserveReferencesHandling.None,
			ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
			TypeNameHandling = TypeNameHandling.None
		};
	}
}
