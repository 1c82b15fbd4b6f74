// Stand-in for the Unity engine's Color32.
namespace UnityEngine
{
    public struct Color32
    {
    }
}
