// Stand-in for the SimpleJSON library: parsing is handed on to System.Text.Json.
using System.Text.Json.Nodes;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string text)
        {
            return new JSONNode(string.IsNullOrWhiteSpace(text) ? null : JsonNode.Parse(text));
        }
    }
}
