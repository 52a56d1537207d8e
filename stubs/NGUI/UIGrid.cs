// Stand-in for NGUI's UIGrid: children in order (inactive ones left out when hideInactive), sorting, Reposition in a row.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public delegate void OnReposition();

    public enum Sorting
    {
        None,
        Custom
    }

    public float cellWidth = 200f;
    public Sorting sorting = Sorting.None;
    public bool hideInactive = true;
    public bool animateSmoothly = false;
    public Comparison<Transform> onCustomSort;
    public OnReposition onReposition;

    /// <summary>
    /// The children in order, without the inactive ones when hideInactive; sorted when sorting is Custom
    /// (by onCustomSort if set, else by Sort).
    /// </summary>
    public List<Transform> GetChildList()
    {
        Transform t = transform;
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (!hideInactive || NGUITools.GetActive(child.gameObject))
            {
                list.Add(child);
            }
        }
        if (sorting == Sorting.Custom)
        {
            if (onCustomSort != null)
            {
                list.Sort(onCustomSort);
            }
            else
            {
                Sort(list);
            }
        }
        return list;
    }

    /// <summary>Sorting Custom without onCustomSort: by name here; subclasses override it.</summary>
    protected virtual void Sort(List<Transform> list)
    {
        list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
    }

    public void AddChild(Transform trans)
    {
        if (trans != null)
        {
            trans.parent = transform;
            Reposition();
        }
    }

    /// <summary>Lays the children out in one row, cellWidth apart, in GetChildList order; then onReposition.</summary>
    public virtual void Reposition()
    {
        List<Transform> list = GetChildList();
        for (int i = 0; i < list.Count; i++)
        {
            list[i].localPosition = new Vector3(i * cellWidth, 0f, list[i].localPosition.z);
        }
        if (onReposition != null)
        {
            onReposition();
        }
    }
}
