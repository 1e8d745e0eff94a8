// Stand-in for Android's org.json (Mono.Android: Org.Json): JSONObject and JSONArray over System.Text.Json nodes.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Org.Json
{
    public class JSONException : Java.Lang.Exception
    {
        public JSONException(string message) : base(message) { }
    }

    public class JSONObject : Java.Lang.Object
    {
        internal readonly JsonObject Node;
        public JSONObject(string json)
        {
            try { Node = JsonNode.Parse(json) as JsonObject; } catch (JsonException e) { throw new JSONException(e.Message); }
            if (Node == null) throw new JSONException("Value is not a JSONObject");
        }
        internal JSONObject(JsonObject node) { Node = node; }

        public bool Has(string name) => Node.ContainsKey(name);
        /// <summary>
        /// A JSON null counts as missing here, so GetString throws and OptString gives an empty
        /// string, where Android's org.json gives the string "null" for both.
        /// </summary>
        JsonNode Need(string name) => Node.TryGetPropertyValue(name, out var v) && v != null ? v : throw new JSONException("No value for " + name);

        public string GetString(string name)
        {
            var v = Need(name);
            return v is JsonValue jv && jv.TryGetValue(out string s) ? s : v.ToJsonString();
        }
        public int GetInt(string name) => (int)Number(Need(name), name);
        public double GetDouble(string name) => Number(Need(name), name);
        public JSONObject GetJSONObject(string name) => Need(name) is JsonObject o ? new JSONObject(o) : throw new JSONException(name + " is not a JSONObject");
        public JSONArray GetJSONArray(string name) => Need(name) is JsonArray a ? new JSONArray(a) : throw new JSONException(name + " is not a JSONArray");
        public string OptString(string name) => Has(name) && Node[name] != null ? GetString(name) : "";

        internal static double Number(JsonNode n, string name)
        {
            var t = n is JsonValue v && v.TryGetValue(out string s) ? s : n.ToJsonString();
            return double.TryParse(t, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var d)
                ? d : throw new JSONException("Value at " + name + " is not a number");
        }

        public override string ToString() => Node.ToJsonString();
    }

    public class JSONArray : Java.Lang.Object
    {
        internal readonly JsonArray Node;
        internal JSONArray(JsonArray node) { Node = node; }

        public int Length() => Node.Count;
        JsonNode Need(int i) => i >= 0 && i < Node.Count && Node[i] != null ? Node[i] : throw new JSONException("Index " + i + " out of range");
        public JSONObject GetJSONObject(int index) => Need(index) is JsonObject o ? new JSONObject(o) : throw new JSONException("Value at " + index + " is not a JSONObject");
        public override string ToString() => Node.ToJsonString();
    }
}
