/*
 * Converts a SkyboxCreator_DataObject to and from JSON text with Newtonsoft.Json.
 */
using Newtonsoft.Json;
using UnityEngine;

public static class CustomSkyboxHelpers
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string ConvertToJSON(SkyboxCreator_DataObject dataObject)
    {
        // Formatting.None writes a single line without indentation, and the keys come from the
        // JsonProperty names.
        var result = JsonConvert.SerializeObject(dataObject, Formatting.None);
        return result;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static SkyboxCreator_DataObject ConvertFromJSON(string JSON)
    {
        // On malformed text, JsonConvert throws instead of returning a partial object.
        return JsonConvert.DeserializeObject<SkyboxCreator_DataObject>(JSON);
    }
}
