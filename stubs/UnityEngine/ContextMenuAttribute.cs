// Stand-in for the Unity engine's ContextMenu attribute (an editor hint; nothing reads it here).
namespace UnityEngine
{
    public class ContextMenuAttribute : System.Attribute
    {
        public ContextMenuAttribute(string text) { }
    }
}
