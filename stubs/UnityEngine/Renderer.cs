// Stand-in for the Unity engine's Renderer; nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
    }
}
