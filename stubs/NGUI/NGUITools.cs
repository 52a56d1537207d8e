// Stand-in for NGUI's NGUITools: AddChild (instantiate under a parent), active state, Destroy; sounds only logged.
using UnityEngine;

public static class NGUITools
{
    public static float soundVolume = 1f;

    public static AudioSource PlaySound(AudioClip clip)
    {
        return PlaySound(clip, 1f, 1f);
    }

    /// <summary>Nothing is played: unless muted (or no clip: then null), logs "sound NAME" and returns a silent source.</summary>
    public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
    {
        if (clip == null || soundVolume * volume <= 0.01f)
        {
            return null;
        }
        Debug.Log("sound " + clip.name);
        return new AudioSource();
    }

    /// <summary>A clone of prefab, made a child of parent with a reset local transform.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        return go;
    }

    public static bool GetActive(GameObject go)
    {
        return go != null && go.activeInHierarchy;
    }

    public static void SetActive(GameObject go, bool state)
    {
        if (go != null)
        {
            go.SetActive(state);
        }
    }

    /// <summary>Destroys the object (a Transform's GameObject), taking it off its parent at once.</summary>
    public static void Destroy(Object obj)
    {
        if (obj is Transform)
        {
            obj = ((Transform)obj).gameObject;
        }
        GameObject go = obj as GameObject;
        if (go != null)
        {
            go.transform.parent = null;
        }
        Object.Destroy(obj);
    }
}
