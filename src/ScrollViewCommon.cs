using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scrolling list: rows are added with their cell size and laid out from the top, one under another.
/// </summary>
public class ScrollViewCommon : MonoBehaviour
{
    readonly List<scrollviewItem> _items = new List<scrollviewItem>();

    public void RemoveallChild()
    {
        foreach (scrollviewItem item in _items)
        {
            NGUITools.Destroy(item.go);
        }
        _items.Clear();
    }

    /// <summary>
    /// The row is renamed to name; isUpdate lays the list out at once.
    /// </summary>
    public void AddGameObject(GameObject go, string name, float width, float height, bool isUpdate)
    {
        go.name = name;
        _items.Add(new scrollviewItem(go, name, width, height));
        if (isUpdate)
        {
            UpdateScrollView(false);
        }
    }

    /// <summary>
    /// Lays the rows out; isToTop also scrolls back to the first row.
    /// </summary>
    public void UpdateScrollView(bool isToTop)
    {
        float y = 0f;
        foreach (scrollviewItem item in _items)
        {
            item.go.transform.localPosition = new Vector3(0f, -y, 0f);
            y += item.cellHeigh;
        }
        if (isToTop)
        {
            transform.localPosition = Vector3.zero;
        }
    }
}
