// Stand-in for Sfs2X.Entities.Data (SmartFoxServer 2X client): SFSObject/SFSArray as typed containers; numbers convert on read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Sfs2X.Entities.Data
{
    public interface ISFSObject
    {
        int GetInt(string key);
        bool GetBool(string key);
        string GetUtfString(string key);
        ISFSArray GetSFSArray(string key);
        void PutInt(string key, int val);
        string GetDump();
    }

    public interface ISFSArray : IEnumerable
    {
        int Size();
        ISFSObject GetSFSObject(int index);
    }

    public class SFSObject : ISFSObject
    {
        private readonly Dictionary<string, object> data = new Dictionary<string, object>();

        public bool ContainsKey(string key) { return data.ContainsKey(key); }
        public int GetInt(string key) { object v = Get(key); return v == null ? 0 : Convert.ToInt32(v, CultureInfo.InvariantCulture); }
        public bool GetBool(string key) { object v = Get(key); return v != null && Convert.ToBoolean(v, CultureInfo.InvariantCulture); }
        public string GetUtfString(string key) { object v = Get(key); return v == null ? null : v as string ?? Convert.ToString(v, CultureInfo.InvariantCulture); }
        public ISFSArray GetSFSArray(string key) { return Get(key) as SFSArray; }
        public void PutInt(string key, int val) { data[key] = val; }
        public void PutUtfString(string key, string val) { data[key] = val; }
        public string GetDump() { var sb = new StringBuilder(); Dump(this, sb); return sb.ToString(); }

        // stand-in only: any value the JSON door reads (string, bool, number, SFSObject, SFSArray)
        internal void Put(string key, object val) { data[key] = val; }

        private object Get(string key)
        {
            object v;
            data.TryGetValue(key, out v);
            return v;
        }

        // Compact JSON-like text, keys in the order they were put.
        internal static void Dump(object v, StringBuilder sb)
        {
            var obj = v as SFSObject;
            var arr = v as SFSArray;
            if (v == null) sb.Append("null");
            else if (v is string) sb.Append('"').Append(((string)v).Replace("\\", "\\\\").Replace("\"", "\\\"")).Append('"');
            else if (v is bool) sb.Append((bool)v ? "true" : "false");
            else if (obj != null)
            {
                sb.Append('{');
                string sep = "";
                foreach (var kv in obj.data)
                {
                    sb.Append(sep).Append('"').Append(kv.Key).Append("\":");
                    Dump(kv.Value, sb);
                    sep = ",";
                }
                sb.Append('}');
            }
            else if (arr != null)
            {
                sb.Append('[');
                for (int i = 0; i < arr.Size(); i++)
                {
                    if (i > 0) sb.Append(',');
                    Dump(arr.items[i], sb);
                }
                sb.Append(']');
            }
            else sb.Append(Convert.ToString(v, CultureInfo.InvariantCulture));
        }
    }

    public class SFSArray : ISFSArray
    {
        internal readonly List<object> items = new List<object>();

        public int Size() { return items.Count; }
        public ISFSObject GetSFSObject(int index) { return items[index] as ISFSObject; }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }

        // stand-in only
        internal void Add(object val) { items.Add(val); }
    }
}
