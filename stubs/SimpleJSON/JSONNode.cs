// Stand-in for the SimpleJSON library's node: a missing key gives an empty node, which reads as
// 0, 0 and false.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace SimpleJSON
{
    public class JSONNode
    {
        readonly JsonNode node;

        internal JSONNode(JsonNode node) { this.node = node; }

        public JSONNode this[string key] { get { return new JSONNode(node is JsonObject o && o.TryGetPropertyValue(key, out var v) ? v : null); } }

        string Value
        {
            get
            {
                if (node == null) return null;
                return node.GetValueKind() == JsonValueKind.String ? node.GetValue<string>() : node.ToJsonString();
            }
        }

        double Number { get { return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : 0; } }

        public int AsInt { get { return (int)Number; } }
        public float AsFloat { get { return (float)Number; } }
        public bool AsBool { get { return bool.TryParse(Value, out var b) ? b : Number != 0; } }

        public static implicit operator string(JSONNode n) { return n?.Value; }

        public override string ToString() { return node == null ? "" : node.ToJsonString(); }
    }
}
