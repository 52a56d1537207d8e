/*
 * Card grid for this game. It lists its children as SAMCard, picks cards by '-'-joined rank-suit
 * codes, and orders them in one of three modes. SortPosition moves to the next mode and calls
 * Reposition.
 */
using System.Collections.Generic;
using Casino;
using Sam;
using UnityEngine;

namespace Sam {
public class UISAMGrid : UICasinoGrid {
    private enum SortType {
        Default,
        Straight,
        Pair
    }

    /// <summary>
    /// Mode cycle: Default, then Straight, then Pair, then back to Default.
    /// </summary>
    private SortType _sort = SortType.Default;


    /// <summary>
    /// Follows child order. When hideInactive is set, inactive children are skipped.
    /// </summary>
    public List<SAMCard> GetCardList() {
        Transform tf = transform;
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < tf.childCount; ++i) {
            Transform t = tf.GetChild(i);
            if (!hideInactive || (t && NGUITools.GetActive(t.gameObject))) {
                list.Add(t);
            }
        }
        List<SAMCard> result = new List<SAMCard>();
        foreach (Transform t in list) {
            result.Add(t.GetComponent<SAMCard>());
        }
        return result;
    }

    /// <summary>
    /// Keeps cards whose code is listed, in child order; codes not found in the grid are ignored.
    /// </summary>
    public List<SAMCard> GetCardList(string selectedCard) {
        List<string> selectedCards = new List<string>(selectedCard.Split(new char[] {'-'}));
        List<SAMCard> result = new List<SAMCard>();
        foreach (Transform t in GetChildList()) {
            SAMCard card = t.GetComponent<SAMCard>();
            if (selectedCards.Contains(card.GetRankSuit())) {
                result.Add(card);
            }
        }
        return result;
    }

    /// <summary>
    /// Does not match codes. Instead it gives the first N children the N codes in order. For
    /// "5c-6c" on a grid of 8 cards, the first two become 5c and 6c and the rest are unchanged;
    /// codes beyond the child count are dropped.
    /// </summary>
    public List<SAMCard> GetCardListFromBackCard(string selectedCard) {
        List<string> selectedCards = new List<string>(selectedCard.Split(new char[] {'-'}));
        List<SAMCard> result = new List<SAMCard>();
        foreach (Transform t in GetChildList()) {
            SAMCard card = t.GetComponent<SAMCard>();
            if (selectedCards.Count > 0) {
                result.Add(card);
                card.SetCard(selectedCards[0]);
                selectedCards.RemoveAt(0);
            }
        }
        return result;
    }

    /// <summary>
    /// Default orders by CasinoCard.CompareTo, the same order GetSelectedCard uses.
    /// </summary>
    protected override void Sort(List<Transform> list) {
        switch (_sort) {
            case SortType.Default:
                list.Sort(delegate(Transform x, Transform y) { return (x).GetComponent<CasinoCard>().CompareTo((y).GetComponent<CasinoCard>()); });
                break;
            case SortType.Straight:
                SortStraight(list);
                break;
            case SortType.Pair:
                SortPair(list);
                break;
        }
    }

    /// <summary>
    /// Pulls straights out of the hand again and again until none is left, puts them first, and
    /// adds the rest after them. The list is rebuilt from the grid's cards in rank order (findStraight
    /// needs it), not from the list that was passed in.
    /// </summary>
    private void SortStraight(List<Transform> list) {
        List<SAMCard> remaining = GetCardList();
        remaining.Sort((x, y) => x.CompareTo(y));
        List<SAMCard> cards = SAMHandEvaluator.findStraight(remaining);
        List<SAMCard> sorted = new List<SAMCard>();
        while (cards != null) {
            foreach (SAMCard card in cards) {
                remaining.Remove(card);
            }
            sorted.AddRange(cards);
            cards = SAMHandEvaluator.findStraight(remaining);
        }
        sorted.AddRange(remaining);
        list.RemoveRange(0, list.Count);
        foreach (SAMCard card in sorted) {
            list.Add(card.transform);
        }
    }

    /// <summary>
    /// Same steps as SortStraight, but it pulls pairs found by findGreatPair until none is left and
    /// puts them ahead of the rest.
    /// </summary>
    private void SortPair(List<Transform> list) {
        List<SAMCard> remaining = GetCardList();
        remaining.Sort((x, y) => x.CompareTo(y));
        List<SAMCard> cards = SAMHandEvaluator.findGreatPair(remaining);
        List<SAMCard> sorted = new List<SAMCard>();
        while (cards != null) {
            foreach (SAMCard card in cards) {
                remaining.Remove(card);
            }
            sorted.AddRange(cards);
            cards = SAMHandEvaluator.findGreatPair(remaining);
        }
        sorted.AddRange(remaining);
        list.RemoveRange(0, list.Count);
        foreach (SAMCard card in sorted) {
            list.Add(card.transform);
        }
    }

    public void SortPosition() {
        switch (_sort) {
            case SortType.Default:
                _sort = SortType.Straight;
                break;
            case SortType.Straight:
                _sort = SortType.Pair;
                break;
            case SortType.Pair:
                _sort = SortType.Default;
                break;
            default:
                _sort = SortType.Default;
                break;
        }
        Reposition();
    }
}
}
