// Stand-in for the Unity engine's Header attribute (an editor hint; nothing reads it here).
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string text) { }
    }
}
