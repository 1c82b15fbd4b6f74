// Stand-in for the Unity engine's Transform. A child keeps its offset from its parent; rotation
// and scale are the object's own.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public int childCount { get { return children.Count; } }

        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException here, where Unity
        /// throws its own UnityException.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>Moves in the object's own space.</summary>
        public void Translate(Vector3 translation) { position = position + rotation * translation; }
    }
}
