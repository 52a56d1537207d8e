// Stand-in for UnityEngine.Object (Unity engine): names, ==/bool that treat destroyed objects as null, Instantiate, Destroy, FindObjectOfType.
namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Cloner.Clone(original, position, rotation);
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.QueueDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.AllObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.components)
                {
                    if (c is T)
                    {
                        return (T)(object)c;
                    }
                }
            }
            return null;
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }
    }
}
