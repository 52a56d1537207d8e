using System.Collections.Generic;
using Casino;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// A grid of cards: deck, a seat's hand or a pile. Cards fly to their places in moveTime; the
/// grid turns its cards' colliders on or off with hasChildBoxCollider.
/// </summary>
public class UICasinoGrid : UIGrid
{
    public static float moveTime = 0.3f;
    public bool isRotate;
    public bool hasChildBoxCollider;

    protected virtual void OnGridReposition()
    {
    }

    public override void Reposition()
    {
        List<Transform> list = GetChildList();
        List<Vector3> from = new List<Vector3>();
        foreach (Transform child in list)
        {
            from.Add(child.localPosition);
        }
        ForceReposition();
        for (int i = 0; i < list.Count; i++)
        {
            Vector3 to = list[i].localPosition;
            list[i].localPosition = from[i];
            list[i].DOKill();
            list[i].DOLocalMove(to, moveTime);
        }
    }

    public void ForceReposition()
    {
        base.Reposition();
        List<Transform> list = GetChildList();
        for (int i = 0; i < list.Count; i++)
        {
            list[i].DOKill();
            BoxCollider box = list[i].GetComponent<BoxCollider>();
            if (box != null)
            {
                box.enabled = hasChildBoxCollider;
            }
            // A fanned hand: 5 degrees between cards around the middle one.
            list[i].localEulerAngles = new Vector3(0f, 0f, isRotate ? (list.Count - 1) * 2.5f - i * 5f : 0f);
        }
        OnGridReposition();
    }

    public List<CasinoCard> GetCardList()
    {
        List<CasinoCard> cards = new List<CasinoCard>();
        foreach (Transform child in GetChildList())
        {
            CasinoCard card = child.GetComponent<CasinoCard>();
            if (card != null)
            {
                cards.Add(card);
            }
        }
        return cards;
    }

    public void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    public void AddToGrid(GameObject card)
    {
        card.transform.SetParent(transform);
        Reposition();
    }

    public void AddToGrid(CasinoCard card)
    {
        AddToGrid(card.gameObject);
    }

    public void AddAsparent(CasinoCard card)
    {
        card.transform.SetParent(transform);
    }

    public void RemoveAllChild()
    {
        foreach (Transform child in GetChildList())
        {
            NGUITools.Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// A face-down card made from the prefab at the end of the grid.
    /// </summary>
    public GameObject AddBackCard(GameObject cardPrefab, CasinoCard.OnPressCardDelegate onPress)
    {
        GameObject go = NGUITools.AddChild(gameObject, cardPrefab);
        CasinoCard card = go.GetComponent<CasinoCard>();
        card.onPress = onPress;
        card.FlipBack();
        return go;
    }

    /// <summary>
    /// The card at index, or null when the grid holds fewer.
    /// </summary>
    public GameObject GetCard(int index)
    {
        List<Transform> list = GetChildList();
        return index < list.Count ? list[index].gameObject : null;
    }

    public void MoveToOtherGrid(UICasinoGrid target)
    {
        foreach (Transform child in GetChildList())
        {
            child.SetParent(target.transform);
        }
        target.ForceReposition();
    }

    /// <summary>
    /// Whether the grid holds every one of these cards, e.g. {"3s", "3c"}.
    /// </summary>
    public bool CheckCard(string[] rankSuits)
    {
        List<string> held = new List<string>();
        foreach (CasinoCard card in GetCardList())
        {
            held.Add(card.GetRankSuit());
        }
        foreach (string rankSuit in rankSuits)
        {
            if (!held.Contains(rankSuit))
            {
                return false;
            }
        }
        return true;
    }
}
