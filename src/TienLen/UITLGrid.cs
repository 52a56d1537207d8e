using System.Collections.Generic;
using Casino;
using UnityEngine;

namespace TienLen
{
    /// <summary>
    /// Card grid of this game: finds its cards by code and, for the hand, orders them by rank, by
    /// straights or by pairs (SortPosition steps through the three; the grid's sorting must be
    /// Custom).
    /// </summary>
    public class UITLGrid : UICasinoGrid
    {
        enum SortType
        {
            Default,
            Straight,
            Pair
        }

        SortType _sort = SortType.Default;

        public new List<TLCard> GetCardList()
        {
            List<TLCard> result = new List<TLCard>();
            foreach (Transform t in GetChildList())
            {
                result.Add(t.GetComponent<TLCard>());
            }
            return result;
        }

        /// <summary>
        /// The cards whose codes are in the '-'-joined list.
        /// </summary>
        public List<TLCard> GetCardList(string selectedCard)
        {
            List<string> codes = new List<string>(selectedCard.Split('-'));
            return GetCardList().FindAll(card => codes.Contains(card.GetRankSuit()));
        }

        /// <summary>
        /// Back cards carry no face, so the first cards are given the played codes in order.
        /// </summary>
        public List<TLCard> GetCardListFromBackCard(string selectedCard)
        {
            string[] codes = selectedCard.Split('-');
            List<TLCard> result = GetCardList();
            if (result.Count > codes.Length)
            {
                result.RemoveRange(codes.Length, result.Count - codes.Length);
            }
            for (int i = 0; i < result.Count; i++)
            {
                result[i].SetCard(codes[i]);
            }
            return result;
        }

        protected override void Sort(List<Transform> list)
        {
            List<TLCard> cards = new List<TLCard>();
            foreach (Transform t in list)
            {
                cards.Add(t.GetComponent<TLCard>());
            }
            cards.Sort(new TLCardCompare());
            list.Clear();
            // Straights or pairs are pulled out again and again, lowest first; the rest follows.
            List<TLCard> group = Find(cards);
            while (group != null)
            {
                foreach (TLCard card in group)
                {
                    cards.Remove(card);
                    list.Add(card.transform);
                }
                group = Find(cards);
            }
            foreach (TLCard card in cards)
            {
                list.Add(card.transform);
            }
        }

        List<TLCard> Find(List<TLCard> sortedCards)
        {
            switch (_sort)
            {
                case SortType.Straight:
                    return TLHandEvaluator.findStraight(sortedCards);
                case SortType.Pair:
                    return TLHandEvaluator.findGreatPair(sortedCards);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Steps Default, Straight, Pair and back to Default, then lays the grid out again.
        /// </summary>
        public void SortPosition()
        {
            _sort = _sort == SortType.Pair ? SortType.Default : _sort + 1;
            Reposition();
        }
    }
}
