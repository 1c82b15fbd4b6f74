// Stand-in for the Unity engine's SkinnedMeshRenderer; nothing is drawn.
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
    }
}
