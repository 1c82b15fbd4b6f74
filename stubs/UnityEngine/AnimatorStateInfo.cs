// Stand-in for the Unity engine's AnimatorStateInfo (no members are read).
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
    }
}
