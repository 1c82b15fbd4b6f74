// Stand-in for the Unity engine's GameObject. Look-ups see active objects of the scene only.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        internal bool keepOnLoad;
        bool active = true;

        /// <summary>
        /// Any string is accepted as a tag here; Unity rejects tags not defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        /// <summary>A new object is part of the loaded scene, as in Unity.</summary>
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool scene)
        {
            this.name = name;
            transform = new Transform { go = this };
            components.Add(transform);
            if (scene) Host.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Host.ActiveChanged(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { go = this };
            components.Add(component);
            Host.Added(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>()
        {
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in transform.children)
            {
                if (!child.gameObject.activeSelf) continue;
                var found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        public bool CompareTag(string value) { return tag == value; }

        /// <summary>Calls the named method on every script of this object; a string argument is
        /// converted to the method's parameter type. An inactive object receives nothing.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            if (activeInHierarchy)
                foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                    received |= Host.Call(behaviour, methodName, value == null ? new object[0] : new[] { value });
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// A name with slashes is matched as a plain name here; Unity reads it as a hierarchy path.
        /// </summary>
        public static GameObject Find(string name) { return Host.Live().FirstOrDefault(o => o.name == name); }

        /// <summary>
        /// An undefined tag gives null or an empty array in these look-ups; Unity throws instead.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Host.Live().FirstOrDefault(o => o.tag == tag); }

        public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Live().Where(o => o.tag == tag).ToArray(); }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

        internal GameObject CopyTree(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name, false) { tag = tag, active = active };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.rotation = transform.rotation;
            copy.transform.localScale = transform.localScale;
            copy.transform.parent = parent;
            foreach (var component in components.Where(c => !(c is Transform)))
            {
                var clone = (Component)component.Copy();
                clone.go = copy;
                (clone as MonoBehaviour)?.ResetState();
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (var child in transform.children.ToList()) child.gameObject.CopyTree(copy.transform, map);
            return copy;
        }
    }
}
