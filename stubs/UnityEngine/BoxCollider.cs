// Stand-in for the Unity engine's BoxCollider: an axis-aligned box around the object.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal override (Vector3 min, Vector3 max) Bounds()
        {
            var scaled = Vector3.Scale(size, transform.localScale) * 0.5f;
            var half = new Vector3(System.Math.Abs(scaled.x), System.Math.Abs(scaled.y), System.Math.Abs(scaled.z));
            return (transform.position - half, transform.position + half);
        }
    }
}
