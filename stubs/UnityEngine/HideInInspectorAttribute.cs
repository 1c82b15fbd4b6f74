// Stand-in for the Unity engine's HideInInspector attribute (an editor hint; nothing reads it here).
namespace UnityEngine
{
    public class HideInInspectorAttribute : System.Attribute
    {
    }
}
