// Stand-in-only driver of the Unity engine loop: object registry, messages by reflection, coroutines, one simulated clock, destroy queue, keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        private const double Epsilon = 1e-6;

        public static event Action<float> Tick;

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
        private static readonly List<MonoBehaviour> started = new List<MonoBehaviour>();
        private static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static int frame;
        internal static double now;

        public static string LoadedLevel { get; internal set; }

        // Exceptions thrown by game code inside messages and coroutines: Unity logs them and goes on; so does this.
        public static List<Exception> Errors { get; } = new List<Exception>();

        public static List<GameObject> Roots
        {
            get
            {
                List<GameObject> roots = new List<GameObject>();
                foreach (GameObject go in objects)
                {
                    if (go.transform.parent == null && !go.isPrefab)
                    {
                        roots.Add(go);
                    }
                }
                return roots;
            }
        }

        // Takes a root object out of the scene as a prefab asset: inactive in hierarchy, no messages, kept for Instantiate.
        public static GameObject Prefab(GameObject go)
        {
            ChangeHierarchy(go, () => go.isPrefab = true);
            return go;
        }

        public static void PressKey(KeyCode key)
        {
            pendingKeys.Add(key);
        }

        public static void Frame()
        {
            frame++;
            now = frame * 0.02;
            keys = pendingKeys;
            pendingKeys = new HashSet<KeyCode>();

            foreach (MonoBehaviour mb in toStart.ToArray())
            {
                if (mb.destroyed)
                {
                    toStart.Remove(mb);
                }
                else if (mb.isActiveAndEnabled)
                {
                    toStart.Remove(mb);
                    started.Add(mb);
                    SendToOne(mb, "Start");
                }
            }
            SendToStarted("Update");
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done || co.atEndOfFrame)
                {
                    continue;
                }
                if (co.waitFor != null ? co.waitFor.done : frame >= co.resumeFrame && now + Epsilon >= co.resumeTime)
                {
                    co.waitFor = null;
                    Step(co);
                }
            }
            if (Tick != null)
            {
                Tick(FrameTime);
            }
            SendToStarted("LateUpdate");
            SendToStarted("FixedUpdate");
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done && co.atEndOfFrame)
                {
                    co.atEndOfFrame = false;
                    Step(co);
                }
            }
            coroutines.RemoveAll(co => co.done);
            foreach (KeyValuePair<Object, double> entry in destroyQueue.ToArray())
            {
                if (entry.Value <= now + Epsilon)
                {
                    destroyQueue.Remove(entry);
                    DestroyNow(entry.Key);
                }
            }
            keys.Clear();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / 0.02 - Epsilon);
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                }
            }
            objects.Clear();
            coroutines.Clear();
            toStart.Clear();
            started.Clear();
            destroyQueue.Clear();
            pendingKeys.Clear();
            keys.Clear();
            Tick = null;
            frame = 0;
            now = 0;
            LoadedLevel = null;
            Errors.Clear();
            PlayerPrefs.Unload();
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static List<GameObject> AllObjects()
        {
            return new List<GameObject>(objects);
        }

        internal static List<GameObject> Subtree(GameObject root)
        {
            List<GameObject> result = new List<GameObject> { root };
            for (int i = 0; i < result.Count; i++)
            {
                foreach (Transform child in result[i].transform.children)
                {
                    result.Add(child.gameObject);
                }
            }
            return result;
        }

        // Applies a change to activity or parenting and sends Awake/OnEnable/OnDisable to what became active or inactive.
        internal static void ChangeHierarchy(GameObject go, Action change)
        {
            List<GameObject> nodes = Subtree(go);
            bool[] was = new bool[nodes.Count];
            for (int i = 0; i < nodes.Count; i++)
            {
                was[i] = nodes[i].activeInHierarchy;
            }
            change();
            for (int i = 0; i < nodes.Count; i++)
            {
                if (was[i] == nodes[i].activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in nodes[i].components.ToArray())
                {
                    if (!was[i])
                    {
                        Activate(c);
                    }
                    else if (c.awakened)
                    {
                        Deactivate(c);
                    }
                }
            }
        }

        internal static void Activate(Component c)
        {
            if (!c.awakened)
            {
                c.awakened = true;
                if (c is MonoBehaviour)
                {
                    toStart.Add((MonoBehaviour)c);
                    SendToOne(c, "Awake");
                }
            }
            Behaviour b = c as Behaviour;
            if (b != null && b.enabled && !c.destroyed)
            {
                SendToOne(c, "OnEnable");
            }
        }

        private static void Deactivate(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b != null && b.enabled)
            {
                SendToOne(c, "OnDisable");
            }
            if (c is MonoBehaviour)
            {
                StopCoroutines((MonoBehaviour)c);
            }
        }

        internal static void QueueDestroy(Object obj, float t)
        {
            if (obj != null)
            {
                destroyQueue.Add(new KeyValuePair<Object, double>(obj, now + t));
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            if (!(obj is GameObject) && !(obj is Component))
            {
                obj.destroyed = true; // an asset, e.g. a Texture2D
                return;
            }
            GameObject go = obj as GameObject;
            List<Component> doomed = new List<Component>();
            if (go != null)
            {
                foreach (GameObject node in Subtree(go))
                {
                    doomed.AddRange(node.components);
                }
            }
            else
            {
                doomed.Add((Component)obj);
            }
            foreach (Component c in doomed)
            {
                if (c.awakened && c.gameObject.activeInHierarchy)
                {
                    Deactivate(c);
                }
            }
            foreach (Component c in doomed)
            {
                if (c.awakened)
                {
                    SendToOne(c, "OnDestroy");
                }
                c.destroyed = true;
                if (c is MonoBehaviour)
                {
                    StopCoroutines((MonoBehaviour)c);
                    started.Remove((MonoBehaviour)c);
                }
            }
            if (go == null)
            {
                obj.destroyed = true;
                ((Component)obj).gameObject.components.Remove((Component)obj);
                return;
            }
            foreach (GameObject node in Subtree(go))
            {
                node.destroyed = true;
                objects.Remove(node);
            }
            go.transform.Detach();
        }

        private static void SendToStarted(string message)
        {
            foreach (MonoBehaviour mb in started.ToArray())
            {
                if (!mb.destroyed && mb.isActiveAndEnabled)
                {
                    SendToOne(mb, message);
                }
            }
        }

        internal static void SendToOne(Component c, string message)
        {
            if (!(c is MonoBehaviour))
            {
                return;
            }
            MethodInfo m = FindMethod(c.GetType(), message, 0);
            if (m != null)
            {
                Invoke(m, c, null);
            }
        }

        internal static void Invoke(MethodInfo m, object target, object[] args)
        {
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Fail(e.InnerException);
            }
        }

        private static void Fail(Exception e)
        {
            Errors.Add(e);
            Console.WriteLine("Exception: " + e);
        }

        // A method of that name with that many parameters, of any access level, declared on the type or a base below MonoBehaviour.
        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            string key = type.FullName + ":" + name + ":" + parameters;
            MethodInfo found;
            if (methods.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == parameters)
                    {
                        found = m;
                        break;
                    }
                }
            }
            methods[key] = found;
            return found;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine(owner, routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines)
            {
                if (co.owner == (object)owner)
                {
                    co.done = true;
                }
            }
        }

        // Runs the coroutine until its next yield and records what it waits for.
        private static void Step(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Fail(e);
                    break;
                }
                if (!moved)
                {
                    co.stack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator)
                {
                    co.stack.Push((IEnumerator)y);
                    continue;
                }
                if (y is Coroutine)
                {
                    co.waitFor = (Coroutine)y;
                    return;
                }
                co.resumeFrame = frame + 1;
                co.resumeTime = y is WaitForSeconds ? now + ((WaitForSeconds)y).seconds : 0;
                co.atEndOfFrame = y is WaitForEndOfFrame;
                return;
            }
            co.done = true;
        }
    }
}
