// Stand-in for the Unity engine's UnityEngine.Object: a destroyed object equals null and converts
// to false, as in Unity.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        int id = ++lastId;
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public int GetInstanceID() { return id; }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b) return !a && !b;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && !this; }

        public override int GetHashCode() { return id; }

        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Host.Destroy(obj); }

        /// <summary>Keeps the target's object (a root) alive and awake across scene loads.</summary>
        public static void DontDestroyOnLoad(Object target) { (target as GameObject ?? ((Component)target).gameObject).keepOnLoad = true; }

        /// <summary>Copies the original's object with its children and its components' field
        /// values; references inside the copied tree point at the copies.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? ((Component)(object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = source.CopyTree(null, map);
            foreach (var pair in map)
                if (pair.Value is Component c && !(c is Transform)) Remap(c, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // The copy is always switched on, unlike Unity, where a clone of an inactive object
            // stays inactive.
            copy.SetActive(true);
            Host.Add(copy);
            return (T)map[original];
        }

        internal Object Copy()
        {
            // MemberwiseClone copies every field, private ones too, unlike Unity's Instantiate,
            // which copies only serialized fields and leaves the rest at their defaults.
            var copy = (Object)MemberwiseClone();
            copy.id = ++lastId;
            return copy;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (var type = c.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = field.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out var mapped)) field.SetValue(c, mapped);
                    else if (value is Object[] array)
                    {
                        var remapped = (Object[])array.Clone();
                        for (int i = 0; i < remapped.Length; i++)
                            if (remapped[i] != null && map.TryGetValue(remapped[i], out var m)) remapped[i] = m;
                        field.SetValue(c, remapped);
                    }
                }
        }
    }
}
