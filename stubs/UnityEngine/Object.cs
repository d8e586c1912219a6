// Stand-in for Unity's object model (Object, GameObject, Component, Transform, MonoBehaviour,
// Resources): plain objects in one list, with Unity's destroyed-object and Awake rules.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags
    {
        None = 0,
        HideAndDontSave = 61
    }

    public class Object
    {
        private static int s_nextId;
        private int m_id = ++s_nextId;
        private string m_name = "";
        internal bool m_destroyed;

        public virtual string name { get => m_name; set => m_name = value; }
        public HideFlags hideFlags { get; set; }

        public int GetInstanceID() => m_id;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.m_destroyed;
            bool bNull = b is null || b.m_destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        public override bool Equals(object other) => other is Object o ? this == o : other is null && this == null;

        public override int GetHashCode() => m_id;

        public override string ToString() => name;

        /// <summary>
        /// Destruction happens at once here: the object compares equal to null and its components
        /// get OnDestroy before this call returns, whereas Unity destroys it only at the end of the
        /// current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.m_children.ToList()) Destroy(child.gameObject);
                foreach (Component component in go.m_components.ToList()) Destroy(component);
                go.transform.SetParent(null, true);
                GameObject.s_all.Remove(go);
            }
            else if (obj is Component component)
            {
                if (component.m_awoken) Magic.Call(component, "OnDestroy");
                component.gameObject.m_components.Remove(component);
            }
            obj.m_destroyed = true;
        }

        // Copies the object; a GameObject is copied with its components and children, references
        // inside the copied hierarchy point at the copies, and the copy wakes if it is active.
        public static T Instantiate<T>(T original) where T : Object
        {
            // Anything that is not a GameObject is copied field by field on its own; Unity instead
            // copies a component's whole GameObject and returns the matching component on the
            // copy.
            if (!(original is GameObject source)) return (T)original.Copy();
            var map = new Dictionary<Object, Object>();
            GameObject clone = CopyHierarchy(source, map);
            clone.name = source.name + "(Clone)";
            foreach (Object copy in map.Values)
                if (copy is Component component) Remap(component, map);
            if (clone.activeInHierarchy) clone.Wake();
            return clone as T;
        }

        internal Object Copy()
        {
            // MemberwiseClone copies every field, private and non-serialized ones included, and
            // leaves lists and other collections shared with the original, while Unity copies only
            // serialized fields; afterwards Remap points only Object fields and Object arrays at
            // the copies.
            var copy = (Object)MemberwiseClone();
            copy.m_id = ++s_nextId;
            return copy;
        }

        private static GameObject CopyHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name);
            go.activeSelf = source.activeSelf;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            foreach (Component component in source.m_components)
            {
                if (component is Transform) continue;
                var copy = (Component)component.Copy();
                copy.m_awoken = false;
                go.Attach(copy);
                map[component] = copy;
            }
            foreach (Transform child in source.transform.m_children)
                CopyHierarchy(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        private static void Remap(Component component, Dictionary<Object, Object> map)
        {
            for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(component);
                    if (value is Object obj && map.TryGetValue(obj, out Object copy)) field.SetValue(component, copy);
                    else if (value is Object[] array)
                    {
                        var copied = (Object[])array.Clone();
                        for (int i = 0; i < copied.Length; i++)
                            if (copied[i] is Object element && map.TryGetValue(element, out Object elementCopy)) copied[i] = elementCopy;
                        field.SetValue(component, copied);
                    }
                }
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_all = new List<GameObject>();
        internal readonly List<Component> m_components = new List<Component>();
        // A prefab that a bundle gives is a template outside the scene: it never wakes.
        internal bool m_prefab;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            s_all.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy =>
            activeSelf && !m_prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (activeInHierarchy) Wake();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
            Attach(component);
            if (activeInHierarchy) component.Wake();
            return component;
        }

        public T GetComponent<T>() => m_components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeSelf) return;
            found.AddRange(m_components.OfType<T>());
            foreach (Transform child in transform.m_children) child.gameObject.Collect(found, includeInactive);
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            m_components.Add(component);
        }

        internal void Wake()
        {
            foreach (Component component in m_components.ToList())
                if (!component.m_awoken && component) component.Wake();
            foreach (Transform child in transform.m_children.ToList())
                if (child.gameObject.activeSelf) child.gameObject.Wake();
        }
    }

    public class Component : Object
    {
        internal bool m_awoken;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);

        /// <summary>
        /// Only Awake is sent on waking; Unity also sends OnEnable right after it, Start before the
        /// first Update and OnDisable on deactivation, and none of these is sent here.
        /// </summary>
        internal void Wake()
        {
            m_awoken = true;
            Magic.Call(this, "Awake");
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public sealed class Transform : Component
    {
        internal readonly List<Transform> m_children = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            parent?.m_children.Remove(this);
            parent = newParent;
            newParent?.m_children.Add(this);
            if (!worldPositionStays) return;
            position = worldPosition;
            rotation = worldRotation;
        }
    }

    public static class Resources
    {
        // Every object of the type, prefab templates and inactive objects included.
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            // Only GameObjects still in the scene list and their components are found, so
            // materials, shaders and other assets never appear, unlike Unity, which returns loaded
            // assets as well.
            var found = new List<T>();
            foreach (GameObject go in GameObject.s_all.ToList())
            {
                if (go is T self) found.Add(self);
                found.AddRange(go.m_components.OfType<T>());
            }
            return found.ToArray();
        }
    }

    // Finds and calls the message methods (Awake, Update, ...) that Unity calls by name.
    internal static class Magic
    {
        private static readonly Dictionary<(Type, string), MethodInfo> Methods = new Dictionary<(Type, string), MethodInfo>();

        internal static void Call(Component component, string method)
        {
            MethodInfo info = Find(component.GetType(), method);
            if (info == null) return;
            try
            {
                info.Invoke(component, null);
            }
            catch (TargetInvocationException ex)
            {
                // Unity logs an exception from a message method and goes on with the frame.
                Console.Error.WriteLine($"{component.GetType().Name}.{method}: {ex.InnerException}");
            }
        }

        private static MethodInfo Find(Type type, string method)
        {
            if (Methods.TryGetValue((type, method), out MethodInfo info)) return info;
            for (Type t = type; info == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                info = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return Methods[(type, method)] = info;
        }
    }
}
