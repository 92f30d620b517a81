using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The settings file (config.ini): a list of entries (stats), each holding one value as text and
/// read back by its position. Serialize and Deserialize turn the file into JSON and back.
/// </summary>
[Serializable]
public class SerializableData
{
    public string name;
    public string data;
    public List<SerializableData> stats;

    public SerializableData()
    {
    }

    public SerializableData(string data)
    {
        this.data = data;
    }

    public SerializableData(bool value)
    {
        data = value.ToString();
    }

    /// <summary>
    /// The entry as it is written into the file.
    /// </summary>
    [JsonIgnore]
    public SerializableData rIWSdata
    {
        get { return this; }
    }

    /// <summary>
    /// The entry's text as the value it was written from: cast it to bool, float or int.
    /// </summary>
    [JsonIgnore]
    public Value FindVal
    {
        get { return new Value(data); }
    }

    public string Serialize()
    {
        return JsonConvert.SerializeObject(this, Formatting.Indented, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
    }

    public static SerializableData Deserialize(string json)
    {
        return JsonConvert.DeserializeObject<SerializableData>(json);
    }

    /// <summary>
    /// Settings holding the six display entries found from start on (resolution width, height and
    /// refresh rate, mode, vsync, refresh rate); null when the file is shorter.
    /// </summary>
    public GameSettingsScriptableObject loadFirstGraphicSettings(int start = 0)
    {
        if (stats.Count < start + 6)
        {
            return null;
        }
        GameSettingsScriptableObject settings = ScriptableObject.CreateInstance<GameSettingsScriptableObject>();
        settings.loadeSettings(new SerializableData { stats = stats.GetRange(start, stats.Count - start) });
        return settings;
    }

    public struct Value
    {
        public readonly string text;

        public Value(string text)
        {
            this.text = text;
        }

        public static explicit operator bool(Value value)
        {
            return bool.Parse(value.text);
        }

        public static explicit operator float(Value value)
        {
            return float.Parse(value.text);
        }

        public static explicit operator int(Value value)
        {
            return int.Parse(value.text);
        }
    }
}
