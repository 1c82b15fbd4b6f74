// Stand-in for the Unity engine's Collider; Host reports trigger overlaps between colliders.
namespace UnityEngine
{
    public class Collider : Behaviour
    {
        public bool isTrigger;

        internal virtual (Vector3 min, Vector3 max) Bounds() { return (transform.position, transform.position); }
    }
}
