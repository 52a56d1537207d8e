using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The prefabs of the game by resource path, as Resources.Load finds them; the scene's builder
/// registers them.
/// </summary>
public class StaticPrefab
{
    public static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

    public static GameObject GetPrefab(string path)
    {
        GameObject prefab;
        if (!prefabs.TryGetValue(path, out prefab))
        {
            Debug.LogError("no prefab " + path);
        }
        return prefab;
    }
}
