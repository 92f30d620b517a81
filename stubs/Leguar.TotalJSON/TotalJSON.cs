// Stand-in for Leguar's TotalJSON (Leguar.TotalJSON): JSON objects and arrays built in memory and written out, handing on to Newtonsoft.Json.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Leguar.TotalJSON
{
    public class JSON
    {
        internal readonly JObject token;

        public JSON()
        {
            token = new JObject();
        }

        internal JSON(JObject token)
        {
            this.token = token;
        }

        public void Add(string key, object value)
        {
            token.Add(key, ToToken(value));
        }

        public JSON GetJSON(string key)
        {
            // A missing key gives a JSON around null here, which fails only when it is used later,
            // while TotalJSON's GetJSON throws at this call.
            return new JSON((JObject)token[key]);
        }

        public JArray GetJArray(string key)
        {
            return new JArray((Newtonsoft.Json.Linq.JArray)token[key]);
        }

        public string CreateString()
        {
            return token.ToString(Formatting.None);
        }

        internal static JToken ToToken(object value)
        {
            if (value is JSON json) return json.token;
            if (value is JArray array) return array.token;
            return new JValue(value);
        }
    }

    public class JArray
    {
        internal readonly Newtonsoft.Json.Linq.JArray token;

        public JArray()
        {
            token = new Newtonsoft.Json.Linq.JArray();
        }

        internal JArray(Newtonsoft.Json.Linq.JArray token)
        {
            this.token = token;
        }

        public void Add(object value)
        {
            token.Add(JSON.ToToken(value));
        }

        public JSON GetJSON(int index)
        {
            return new JSON((JObject)token[index]);
        }
    }
}
