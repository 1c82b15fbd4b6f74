// Stand-in for the Unity engine's Component: a part of one GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        /// <summary>
        /// Undefined tags give false silently; Unity reports an error.
        /// </summary>
        public bool CompareTag(string value) { return go.CompareTag(value); }
    }
}
