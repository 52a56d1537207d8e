// Stand-in for UnityEngine.GameObject (Unity engine): owns a Transform and an ordered component list; SetActive, AddComponent, SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab;
        internal bool active = true;
        private string goName;

        public GameObject(string name)
        {
            goName = name;
            Attach(new Transform());
            Engine.Register(this);
        }

        public override string name
        {
            get { return goName; }
            set { goName = value; }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform p = transform.parent;
                if (p == null)
                {
                    return active && !isPrefab && !destroyed;
                }
                return active && p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (value != active)
            {
                Engine.ChangeHierarchy(this, () => active = value);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)New(typeof(T));
            Attach(c);
            if (activeInHierarchy)
            {
                Engine.Activate(c);
            }
            return c;
        }

        // A component as Unity makes it: by its parameterless constructor, or without any when it has none (SouthernPoker.OfflineCard).
        internal static Component New(Type type)
        {
            return type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? (Component)Activator.CreateInstance(type, true)
                : (Component)RuntimeHelpers.GetUninitializedObject(type);
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>(false);
            return found.Length > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> result = new List<T>();
            foreach (GameObject go in Engine.Subtree(this))
            {
                if (includeInactive || go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        if (c is T)
                        {
                            result.Add((T)(object)c);
                        }
                    }
                }
            }
            return result.ToArray();
        }

        // Calls the method on every MonoBehaviour of this object, at any access level; inactive objects get no messages.
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour))
                {
                    continue;
                }
                MethodInfo m = Engine.FindMethod(c.GetType(), methodName, 1) ?? Engine.FindMethod(c.GetType(), methodName, 0);
                if (m != null)
                {
                    received = true;
                    Engine.Invoke(m, c, m.GetParameters().Length == 1 ? new[] { value } : null);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }
    }
}
