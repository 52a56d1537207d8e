using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One live copy of each box prefab: made on first use, shown on every call.
/// </summary>
public class StaticGameObject
{
    static readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

    public static GameObject GetGameObject(string path)
    {
        GameObject go;
        if (!objects.TryGetValue(path, out go) || go == null)
        {
            GameObject prefab = StaticPrefab.GetPrefab(path);
            if (prefab == null)
            {
                return null;
            }
            go = Object.Instantiate(prefab);
            objects[path] = go;
        }
        go.SetActive(true);
        return go;
    }
}
