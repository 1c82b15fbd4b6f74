// Stand-in for the Unity engine's SerializeField attribute (an editor hint; nothing reads it here).
namespace UnityEngine
{
    public class SerializeFieldAttribute : System.Attribute
    {
    }
}
