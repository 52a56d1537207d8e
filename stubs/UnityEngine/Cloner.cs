// Stand-in for the deep copy behind UnityEngine.Object.Instantiate (Unity engine): clones the tree, copies serializable fields, remaps inner references.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        private static readonly HashSet<Type> engineBases = new HashSet<Type>
        {
            typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform)
        };

        // Fields of any access level are copied when Unity could serialize their type (values, strings, engine objects,
        // arrays and List<T> of those, [Serializable] classes); other fields keep what the clone's constructor gave them.
        internal static Object Clone(Object original, Vector3? position = null, Quaternion? rotation = null)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> pairs = new List<Component>();
            GameObject root = CloneTree(source, null, map, pairs);
            root.name = source.name + "(Clone)";
            if (position.HasValue)
            {
                root.transform.position = position.Value;
                root.transform.rotation = rotation.Value;
            }
            foreach (Component c in pairs)
            {
                CopyFields(c, map[c], map);
            }
            foreach (GameObject node in Engine.Subtree(root))
            {
                if (node.activeInHierarchy)
                {
                    foreach (Component c in node.components.ToArray())
                    {
                        Engine.Activate(c);
                    }
                }
            }
            return map[original];
        }

        private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Component> pairs)
        {
            GameObject go = new GameObject(source.name);
            go.active = source.activeSelf;
            map[source] = go;
            map[source.transform] = go.transform;
            Transform t = go.transform;
            t.localPosition = source.transform.localPosition;
            t.localRotation = source.transform.localRotation;
            t.localScale = source.transform.localScale;
            if (parent != null)
            {
                t.parentTransform = parent;
                parent.children.Add(t);
            }
            foreach (Component c in source.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component copy = GameObject.New(c.GetType());
                if (c is Behaviour)
                {
                    ((Behaviour)copy).isEnabled = ((Behaviour)c).isEnabled;
                }
                go.Attach(copy);
                map[c] = copy;
                pairs.Add(c);
            }
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.gameObject, t, map, pairs);
            }
            return go;
        }

        private static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != null && !engineBases.Contains(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsInitOnly && !f.IsNotSerialized && Serializable(f.FieldType))
                    {
                        f.SetValue(target, Copy(f.GetValue(source), map));
                    }
                }
            }
        }

        private static bool Serializable(Type type)
        {
            if (type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
            {
                return true;
            }
            if (type.IsArray)
            {
                return Serializable(type.GetElementType());
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Serializable(type.GetGenericArguments()[0]);
            }
            return type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type)
                && (type.Namespace == null || !type.Namespace.StartsWith("System"));
        }

        private static object Copy(object value, Dictionary<Object, Object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType)
            {
                return value;
            }
            Object obj = value as Object;
            if ((object)obj != null)
            {
                Object mapped;
                return map.TryGetValue(obj, out mapped) ? mapped : obj;
            }
            Type type = value.GetType();
            if (type.IsArray)
            {
                Array source = (Array)value;
                Array copy = Array.CreateInstance(type.GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++)
                {
                    copy.SetValue(Copy(source.GetValue(i), map), i);
                }
                return copy;
            }
            object result = Activator.CreateInstance(type, true);
            if (value is IList)
            {
                foreach (object item in (IList)value)
                {
                    ((IList)result).Add(Copy(item, map));
                }
                return result;
            }
            CopyFields(value, result, map);
            return result;
        }
    }
}
