// Stand-in for the Unity engine: GameObject, Component, Behaviour, MonoBehaviour and SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool prefab;
        Transform transformField;

        public GameObject(string name) : this(name, typeof(Transform)) { }
        internal GameObject(string name, Type transformType)
        {
            this.name = name;
            World.objects.Add(this);
            transformField = (Transform)Activator.CreateInstance(transformType, true);
            Attach(transformField);
        }

        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws when a tag that is not defined
        /// in the project is set.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get { return transformField; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfField; } }
        public bool activeInHierarchy
        {
            get { return activeSelfField && (transformField.parent == null || transformField.parent.gameObject.activeInHierarchy); }
        }
        internal bool IsPrefab { get { return prefab || (transformField.parent != null && transformField.parent.gameObject.IsPrefab); } }
        internal bool InScene { get { return !destroyed && !IsPrefab; } }

        /// <summary>
        /// Only the flag changes in this stub; Unity also sends OnEnable or OnDisable to the
        /// object's scripts when activation changes.
        /// </summary>
        public void SetActive(bool value) { activeSelfField = value; }

        internal void Attach(Component c)
        {
            c.gameObjectField = this;
            components.Add(c);
            World.components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            for (Type t = type; t != null; t = t.BaseType)
                foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), false))
                    if (GetComponentOf(r.type) == null) AddComponent(r.type);
            // The new component is only created and attached here; Unity sends Awake and OnEnable
            // to a script added to an active object before AddComponent returns.
            var made = (Component)Activator.CreateInstance(type, true);
            if (made is Transform) { ReplaceTransform((Transform)made); return made; }
            Attach(made);
            return made;
        }

        // Adding a RectTransform replaces the plain Transform, keeping its place in the hierarchy.
        void ReplaceTransform(Transform made)
        {
            Transform old = transformField;
            made.gameObjectField = this;
            made.TakeOver(old);
            components[0] = made;
            World.components[World.components.IndexOf(old)] = made;
            transformField = made;
            old.destroyed = true;
        }

        Component GetComponentOf(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T) return (T)(object)c;
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            foreach (GameObject go in Tree(false))
                foreach (Component c in go.components) if (c is T) return (T)(object)c;
            return default(T);
        }

        // Self first, then the children depth-first in order; inactive objects only if asked.
        internal List<GameObject> Tree(bool includeInactive)
        {
            var list = new List<GameObject>();
            AddTree(list, includeInactive);
            return list;
        }
        void AddTree(List<GameObject> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            list.Add(this);
            foreach (Transform child in transformField.children) child.gameObject.AddTree(list, includeInactive);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (destroyed || !activeInHierarchy) return;
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour script = c as MonoBehaviour;
                if (script != null && Messages.Call(script, methodName, value)) received = true;
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        internal GameObject gameObjectField;

        public GameObject gameObject { get { return gameObjectField; } }
        public Transform transform { get { return gameObjectField.transform; } }
        public string tag { get { return gameObjectField.tag; } set { gameObjectField.tag = value; } }
        public override string name { get { return gameObjectField.name; } set { gameObjectField.name = value; } }
        /// <summary>
        /// A tag that is not defined just compares unequal in this stub, unlike Unity, which logs
        /// an error for it.
        /// </summary>
        public bool CompareTag(string value) { return gameObjectField.tag == value; }

        public T GetComponent<T>() { return gameObjectField.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObjectField.GetComponentInChildren<T>(); }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy)
                {
                    T found = t.gameObject.GetComponent<T>();
                    if (found != null) return found;
                }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in gameObjectField.components) if (c is T) list.Add((T)(object)c);
            return list.ToArray();
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            foreach (GameObject go in gameObjectField.Tree(includeInactive))
                foreach (Component c in go.components) if (c is T) list.Add((T)(object)c);
            return list.ToArray();
        }
        public void GetComponentsInChildren<T>(List<T> results)
        {
            results.Clear();
            results.AddRange(GetComponentsInChildren<T>(false));
        }

        public void SendMessage(string methodName) { gameObjectField.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObjectField.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { gameObjectField.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObjectField.SendMessage(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain flag in this stub, whereas setting enabled in Unity sends OnEnable or OnDisable
        /// to the script.
        /// </summary>
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;

        /// <summary>Calls the named method after that many seconds of scaled time.</summary>
        public void Invoke(string methodName, float time)
        {
            World.invokes.Add(new World.PendingInvoke { target = this, method = methodName, due = World.scaledTime + time, order = World.invokeCounter++ });
        }

        /// <summary>Drops this script's pending calls of the named method.</summary>
        public void CancelInvoke(string methodName)
        {
            World.invokes.RemoveAll(pending => pending.target == this && pending.method == methodName);
        }
    }

    // Finds messages by name as Unity does: any access, the most derived declaration only.
    internal static class Messages
    {
        static readonly Dictionary<(Type, string, bool), MethodInfo> cache = new Dictionary<(Type, string, bool), MethodInfo>();

        internal static MethodInfo Find(Type type, string name, bool withArgument)
        {
            var key = (type, name, withArgument);
            if (cache.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int count = m.GetParameters().Length;
                    if (m.Name != name || count > 1 || m.IsGenericMethodDefinition) continue;
                    if (found == null || (count == 1) == withArgument) found = m;
                }
            }
            cache[key] = found;
            return found;
        }

        /// <summary>Calls the method on the script if it has one; script exceptions propagate.</summary>
        internal static bool Call(MonoBehaviour script, string name, object argument)
        {
            MethodInfo m = Find(script.GetType(), name, argument != null);
            if (m == null) return false;
            object[] args = m.GetParameters().Length == 0 ? null : new[] { argument };
            // Unity instead catches an exception thrown by a message, logs it and goes on with the
            // frame.
            m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
            return true;
        }

        /// <summary>A lifecycle or physics message: only to active and enabled scripts of the object.</summary>
        internal static void Broadcast(GameObject go, string name, object argument)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour script = c as MonoBehaviour;
                if (script != null && script.isActiveAndEnabled) Call(script, name, argument);
            }
        }
    }
}
