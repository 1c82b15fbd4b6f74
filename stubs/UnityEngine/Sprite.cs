// Stand-in for the Unity engine's Sprite: a blank placeholder.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
