/*
 * Suggests a group of cards to play once the player selects one card, given the hand on the table.
 * getCardList sorts the hand in place and chooses a search from the table's hand kind, card count
 * and last card. Where those may beat the table, it falls back to consecutive pairs or four of a
 * kind. Each search scans the sorted hand and returns a group containing cardSelected, or an empty
 * list. getCardList then withdraws a group that would leave only 2s, or a STRAIGHT_TWO_PAIR or
 * FOUR_OF_A_KIND group that would use the whole hand.
 */
using System;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Util;
using Sfs2X.Entities;
using Sam;

namespace Sam
{
    public class SAMSuggestionCard
    {
        public SAMSuggestionCard()
        {
        }

        /// <summary>
        /// Same rule as the evaluator's check: true only for one to four cards, all DEUCE.
        /// </summary>
        public static bool isOnlyDeuces(List<SAMCard> listCard)
        {
            if (listCard.Count == 0 || listCard.Count > 4)
            {
                return false;
            }
            foreach (SAMCard card in listCard)
            {
                if (card.RankCode != SAMCardRank.DEUCE)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// evalueResult must be non-null with at least one card; its last card gives the rank the
        /// suggestion must pass. Any table kind or case not handled below leaves the result empty,
        /// such as a single card other than a 2.
        /// </summary>
        public static List<SAMCard> getCardList(List<SAMCard> sortedCards, SAMCard cardSelected, SAMEvalueResult evalueResult)
        {
            List<SAMCard> cardResults = new List<SAMCard>();
            if (sortedCards.Count < 1)
            {
                return cardResults;
            }
            sortedCards.Sort(new SAMCardCompare());
            int tableType = evalueResult.getHandValueType();
            // Set only where consecutive pairs or four of a kind are searched, since only those
            // kinds may not use the whole hand.
            int suggestedType = -1;
            SAMSimpleCard tableTopCard = evalueResult.GetCardList()[evalueResult.GetCardList().Count - 1];
            int cardRank = tableTopCard.RankCode;
            int cardSuit = tableTopCard.SuitCode;
            // A single 2 on the table: three consecutive pairs are tried, then four of a kind.
            if (tableType == SAMHandValueType.HIGH_CARD && cardRank == SAMCardRank.DEUCE) // high card: 2
            {
                cardResults = findStraightTwoPair(sortedCards, cardSelected, -1, -1, 3);
                suggestedType = SAMHandValueType.STRAIGHT_TWO_PAIR;
                if (cardResults.Count == 0)
                {
                    cardResults = getOnOfKind(sortedCards, cardSelected, -1, -1, 4);
                    suggestedType = SAMHandValueType.FOUR_OF_A_KIND;
                }
            }
            else if (tableType == SAMHandValueType.ONE_PAIR) // one pair
            {
                cardResults = getOnOfKind(sortedCards, cardSelected, cardRank, cardSuit, 2);
                // For a pair the result is discarded unless its rank is above the table's: suits
                // do not count here.
                if (cardResults.Count > 0 && cardResults[1].RankCode <= cardRank)
                {
                    cardResults = new List<SAMCard>();
                }
                // Against a pair of 2s, four consecutive pairs are tried before four of a kind.
                if (cardResults.Count == 0 && cardRank == SAMCardRank.DEUCE) // pair of: 2
                {
                    cardResults = findStraightTwoPair(sortedCards, cardSelected, -1, -1, 4);
                    suggestedType = SAMHandValueType.STRAIGHT_TWO_PAIR;
                    if (cardResults.Count == 0)
                    {
                        cardResults = getOnOfKind(sortedCards, cardSelected, -1, -1, 4);
                        suggestedType = SAMHandValueType.FOUR_OF_A_KIND;
                    }
                }
            }
            else if (tableType == SAMHandValueType.THREE_OF_A_KIND) // 3 card the same
            {
                cardResults = getOnOfKind(sortedCards, cardSelected, cardRank, cardSuit, 3);
                // cardResults[2] is the group's last card; a group ranked below the table is
                // dropped.
                if (cardResults.Count > 0 && cardResults[2].RankCode < cardRank)
                {
                    cardResults = new List<SAMCard>();
                }
            }
            else if (tableType == SAMHandValueType.FOUR_OF_A_KIND) // 4 card the same
            {
                // A four of a kind is tried first, kept only if it does not rank below the table;
                // otherwise four consecutive pairs are tried.
                cardResults = getOnOfKind(sortedCards, cardSelected, cardRank, cardSuit, 4);
                if (cardResults.Count > 0 && cardResults[3].RankCode < cardRank)
                {
                    cardResults = new List<SAMCard>();
                }
                suggestedType = SAMHandValueType.FOUR_OF_A_KIND;
                if (cardResults.Count == 0)
                {
                    cardResults = findStraightTwoPair(sortedCards, cardSelected, -1, -1, 4);
                    suggestedType = SAMHandValueType.STRAIGHT_TWO_PAIR;
                }
            }
            else if (tableType == SAMHandValueType.STRAIGHT)
            {
                cardResults = findStraight(sortedCards, cardSelected, evalueResult.GetCardList());
            }
            else if (tableType == SAMHandValueType.STRAIGHT_TWO_PAIR)
            {
                // totalPair is half the table's card count, so six table cards ask for three
                // higher pairs; if none is found and the table has six cards, four of a kind is
                // tried.
                cardResults = findStraightTwoPair(sortedCards, cardSelected, cardRank, cardSuit, evalueResult.GetCardList().Count / 2);
                suggestedType = SAMHandValueType.STRAIGHT_TWO_PAIR;
                if (cardResults.Count == 0 && evalueResult.GetCardList().Count / 2 == 3)
                {
                    suggestedType = SAMHandValueType.FOUR_OF_A_KIND;
                    cardResults = getOnOfKind(sortedCards, cardSelected, cardRank, cardSuit, 4);
                }
            }
            else if (tableType == SAMHandValueType.STRAIGHT_SPECIAL)
            {
                // isStraightSpecial skips the top-rank test, so any plain run of the same length
                // containing the selected card is offered first; a wrap-around run is tried next.
                cardResults = findStraight(sortedCards, cardSelected, evalueResult.GetCardList(), true);
                if (cardResults.Count == 0)
                {
                    cardResults = findStraightSpecial(sortedCards, cardSelected, evalueResult.GetCardList());
                }
            }
            // Cards of the hand not in the suggestion, matched by rank and suit.
            List<SAMCard> notSelectedCard = new List<SAMCard>();
            foreach (SAMCard c in sortedCards)
            {
                bool selected = false;
                foreach (SAMCard se in cardResults)
                {
                    if (se.RankCode == c.RankCode && se.SuitCode == c.SuitCode)
                    {
                        selected = true;
                        break;
                    }
                }
                if (!selected)
                {
                    notSelectedCard.Add(c);
                }
            }
            // A suggestion leaving one to four cards, all 2s, is withdrawn.
            if (isOnlyDeuces(notSelectedCard))
            {
                return new List<SAMCard>();
            }
            // With nothing left, only consecutive pairs or four of a kind are withdrawn; other
            // kinds may use every card.
            if (notSelectedCard.Count == 0)
            {
                if (suggestedType == SAMHandValueType.STRAIGHT_TWO_PAIR || suggestedType == SAMHandValueType.FOUR_OF_A_KIND)
                {
                    return new List<SAMCard>();
                }
            }

            return cardResults;
        }


        /// <summary>
        /// Searches for totalPair pairs of consecutive ranks, without 2s, whose top rank exceeds
        /// rankTarget (-1 accepts any) and which contain cardSelected. It returns them or an empty
        /// list; hands under six cards give nothing.
        /// </summary>
        public static List<SAMCard> findStraightTwoPair(List<SAMCard> sortedCards, SAMCard cardSelected, int rankTarget, int suitTarget, int totalPair)
        {
            List<SAMCard> pairCards = new List<SAMCard>();
            int length = sortedCards.Count;
            if (length < 6)
            {
                return pairCards;
            }
            // Example: totalPair 3 needs six cards such as 4,4,5,5,6,6, which pass only when 6
            // ranks above rankTarget.
            int cardsNeeded = totalPair * 2;
            SAMCard card = sortedCards[0];
            int pairRank = card.RankCode;

            pairCards.Add(card);

            for (int i = 1; i < length; i++)
            {
                card = sortedCards[i];
                // A DEUCE never completes a pair, so 2s stay out of every run.
                if (card.RankCode == pairRank && card.RankCode != SAMCardRank.DEUCE)
                {
                    pairCards.Add(card);
                }
                else
                {

                    pairCards.Clear();
                    pairCards.Add(card);
                    pairRank = card.RankCode;
                    continue;
                }
                // Once a pair stands, the rest of the hand is scanned for the next rank up, two
                // cards at a time.
                if (pairCards.Count == 2)
                {
                    pairRank = pairRank + 1;
                    List<SAMCard> nextPair = new List<SAMCard>();
                    for (int j = i + 1; j < length; j++)
                    {
                        card = sortedCards[j];
                        // Cards off the needed rank are passed over, not treated as a break, so a
                        // missing rank leaves the run short.
                        if (card.RankCode != pairRank || card.RankCode == SAMCardRank.DEUCE)
                        {
                            continue;
                        }
                        nextPair.Add(card);
                        if (nextPair.Count == 2)
                        {
                            pairRank = pairRank + 1;
                            pairCards.AddRange(nextPair);
                            nextPair.Clear();
                        }
                        if (pairCards.Count == cardsNeeded)
                        {
                            // card completed the last pair, so its rank is the run's top rank; a
                            // run that fails either test ends this start.
                            if (card.RankCode > rankTarget && pairCards.Contains(cardSelected))
                            {
                                return pairCards;
                            }
                            else
                            {
                                pairCards.Clear();
                                break;
                            }
                        }
                    }
                }
                // The scan goes on from this card, so a third card of its rank can pair with it.
                pairCards.Clear();
                pairCards.Add(sortedCards[i]);
                pairRank = sortedCards[i].RankCode;
            }
            return new List<SAMCard>();
        }

        /// <summary>
        /// Builds a run from rank 0 upward and closes it with a rank-12 card, matching the length
        /// of the table hand. One rank-0 card, the tapped one if it is rank 0, seeds the run, and
        /// the run grows from the last card added.
        /// </summary>
        protected static List<SAMCard> findStraightSpecial(List<SAMCard> sortedCards, SAMCard cardSelected, List<SAMSimpleCard> simpleCards)
        {
            int length = simpleCards.Count;
            int rank = simpleCards[0].RankCode;
            int suit = simpleCards[0].SuitCode;
            int rank2 = simpleCards[length - 1].RankCode;
            int suit2 = simpleCards[length - 1].SuitCode;
            int len = sortedCards.Count;
            // The suggestion must match the table run's length, so a hand with fewer cards gives
            // nothing.
            if (len < length)
            {
                return new List<SAMCard>();
            }
            int startRank;
            SAMCard card;
            List<SAMCard> cards = new List<SAMCard>();
            SAMCard twoCard = null;
            for (int i = 0; i < len; i++)
            {
                startRank = sortedCards[i].RankCode;
                if (startRank == SAMCardRank.THREE && !cards.Contains(cardSelected))
                {
                    cards.Clear();
                    cards.Add(sortedCards[i]);
                }
                // twoCard ends as the last DEUCE in sorted order.
                if (startRank == SAMCardRank.DEUCE)
                {
                    twoCard = sortedCards[i];
                }
            }
            if (twoCard == null || cards.Count == 0)
            {
                return new List<SAMCard>();
            }
            for (int j = 0; j < len; j++)
            {
                startRank = sortedCards[j].RankCode;
                // In one pass over the sorted hand, each card one rank above the last added joins
                // the run; duplicates are passed over.
                if (cards[cards.Count - 1].RankCode == startRank - 1) // phom
                {
                    cards.Add(sortedCards[j]);

                    // The run stops one card short of the table's length and the DEUCE closes it.
                    // Example: a four-card table run takes 3,4,5 and then the 2.
                    if (length == cards.Count + 1)
                    {
                        cards.Add(twoCard);
                        // A finished run without the selected card ends the search with no
                        // suggestion.
                        if (cards.Contains(cardSelected))
                        {
                            return cards;
                        }
                        else
                        {
                            return new List<SAMCard>();
                        }
                    }
                }
            }
            return new List<SAMCard>();
        }

        /// <summary>
        /// Finds a plain run of the table's length, without 2s, that starts no lower than the
        /// table's lowest rank and contains cardSelected. Its top rank must exceed the table's,
        /// unless isStraightSpecial is set; otherwise the method returns an empty list.
        /// </summary>
        protected static List<SAMCard> findStraight(List<SAMCard> sortedCards, SAMCard cardSelected, List<SAMSimpleCard> simpleCards, bool isStraightSpecial = false)
        {

            int length = simpleCards.Count;
            int lowestRank = simpleCards[0].RankCode;
            int suit = simpleCards[0].SuitCode;
            int topRank = simpleCards[length - 1].RankCode;
            int suit2 = simpleCards[length - 1].SuitCode;
            int len = sortedCards.Count;
            if (len < length)
            {
                return new List<SAMCard>();
            }
            int startRank;
            SAMCard card;
            List<SAMCard> cards = new List<SAMCard>();

            for (int i = 0; i < len; i++)
            {
                cards.Add(sortedCards[i]);
                startRank = sortedCards[i].RankCode;
                if (startRank < lowestRank)
                {
                    cards.Clear();
                    continue;
                }
                for (int j = i + 1; j < len; j++)
                {
                    if (cards.Count > length)
                    {
                        break;
                    }
                    card = sortedCards[j];
                    if (card.RankCode != SAMCardRank.DEUCE && card.RankCode == startRank + 1) // phom
                    {
                        cards.Add(card);
                        startRank = card.RankCode;
                    }
                    else if (card.RankCode > startRank + 1)
                    {
                        cards.Clear();
                        break;
                    }
                    // Example: table 5-6-7 and hand 5,6,7,8: start 5 gives 5-6-7, not above 7, so
                    // start 6 gives 6-7-8, returned if it holds the selected card.
                    if (cards.Count == length)
                    {
                        if (card.RankCode > topRank || isStraightSpecial)
                        {
                            if (cards.Contains(cardSelected))
                            {
                                return cards;
                            }
                            else
                            {
                                UnityEngine.Debug.Log("ko chua card selected");
                                // A qualifying run without the selected card ends this start only;
                                // the next start is tried.
                                break;

                            }
                        }
                    }
                }
                cards.Clear();

            }
            return new List<SAMCard>();
        }

        /// <summary>
        /// Returns the first totalOfKind cards of one rank, scanning the sorted hand, that include
        /// cardSelected, or an empty list; callers check the group's rank themselves.
        /// </summary>
        public static List<SAMCard> getOnOfKind(List<SAMCard> sortedCards, SAMCard cardSelected, int rankTarget, int suitTarget, int totalOfKind)
        {
            List<SAMCard> group = new List<SAMCard>();
            int length = sortedCards.Count;
            if (length < totalOfKind)
            {
                return group;
            }
            SAMCard card = sortedCards[0];
            int groupRank = card.RankCode;
            group.Add(card);
            for (int j = 1; j < length; j++)
            {
                card = sortedCards[j];
                if (card.RankCode == groupRank)
                {
                    group.Add(card);
                    // Example: totalOfKind 2 and three 7s with the third selected: the first two
                    // lack it, the first is dropped, and the last two are returned.
                    if (group.Count == totalOfKind)
                    {
                        if (group.Contains(cardSelected))
                        {
                            return group;
                        }
                        else
                        {
                            // When the group lacks the tapped card, its first card is dropped
                            // and the scan goes on with the rest.
                            group.RemoveAt(0);
                            groupRank = card.RankCode;
                        }
                    }
                }
                else
                {
                    group.Clear();
                    group.Add(card);
                    groupRank = card.RankCode;
                }
            }
            return new List<SAMCard>();
        }

        /// <summary>
        /// Returns the first card of rank THREE with suit SAMCardRank.SPADES, or null if none.
        /// </summary>
        public static SAMCard getThreeSpade(List<SAMCard> list)
        {
            foreach (SAMCard c in list)
            {
                if (c.RankCode == SAMCardRank.THREE && c.SuitCode == SAMCardRank.SPADES)
                {
                    return c;
                }
            }
            return null;
        }

        /// <summary>
        /// A null list gives false; otherwise true when any card has the rank.
        /// </summary>
        public static bool hasCard(List<SAMCard> list, int rank)
        {
            if (list == null)
            {
                return false;
            }
            foreach (SAMCard s in list)
            {
                if (s.RankCode == rank)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// As above, but the suit must match too.
        /// </summary>
        public static bool hasCard(List<SAMCard> list, int rank, int suit)
        {
            if (list == null)
            {
                return false;
            }
            foreach (SAMCard s in list)
            {
                if (s.RankCode == rank && s.SuitCode == suit)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same test as hasCard by rank, but a null list throws NullReferenceException.
        /// </summary>
        public static bool hasCardRank(List<SAMCard> list, int rank)
        {
            foreach (SAMCard s in list)
            {
                if (s.RankCode == rank)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
