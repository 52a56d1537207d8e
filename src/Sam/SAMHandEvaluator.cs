/*
 * Classifies a set of cards into a hand kind and decides whether it may be played over the hand on
 * the table. getEvalueCard sorts the list in place with SAMCardCompare and chooses a kind by card
 * count. It uses the find helpers, which expect equal ranks to sit together and ranks to rise
 * along the list. CheckValid runs that evaluation and compares kind, length and top card with the
 * table hand. It adds special cases for beating 2s and pairs, and refuses any play that would
 * leave only 2s in hand. checkForWinST tests a hand for the holdings it reports as wins.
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
	public class SAMHandEvaluator
    {
        public SAMHandEvaluator() { }

        /// <summary>
        /// True only for one to four cards that are all DEUCE; an empty list or more than four
        /// cards gives false, so callers test an empty remainder separately.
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
        /// Shows the message as chat on the local player's seat; when that player has no seat
        /// (position -1) nothing is shown.
        /// </summary>
        private static void showTexbox(string message)
        {
            int localPos = SAMUserUtils.GetLocalPosition(SmartFoxConnection.Connection.MySelf);
            if (localPos > -1)
            {
                Context.currentMono.GetComponent<SAMAvatarController>().ShowChat(localPos, message);
            }
        }

        /// <summary>
        /// kiem tra hop le cua quan bai
        /// </summary>
        /// <param name="sortedCards"> list da sort</param>
        /// <param name="tableHand">object rank and Card dang co tren ban</param>
        /// <param name="notSelectedCard">card ko chon</param>
        public static bool CheckValid(List<SAMCard> sortedCards, SAMEvalueResult tableHand, List<SAMCard> notSelectedCard)
        {
            if (sortedCards == null || sortedCards.Count < 1)
            {
                return false;
            }
            // getEvalueCard also sorts sortedCards in place; null means the cards fit no hand
            // kind, and the play is refused without a message.
            SAMEvalueResult newHand = getEvalueCard(sortedCards);
            if (newHand == null)
            {
                return false;
            }
            int newRank = newHand.getHandValueType();
            int newCardCount = sortedCards.Count;
            // No table hand means a free lead: any recognised hand may go unless it leaves only
            // 2s, and STRAIGHT_TWO_PAIR or FOUR_OF_A_KIND are also refused when they would use up
            // the whole hand.
            if (tableHand == null)
            {
                if (newRank == SAMHandValueType.STRAIGHT_TWO_PAIR || newRank == SAMHandValueType.FOUR_OF_A_KIND)
                {
                    if (notSelectedCard.Count == 0)
                    {
                        showTexbox(Language.SAM_CARD_INVALID);
                        return false;
                    }
                    else if (isOnlyDeuces(notSelectedCard))
                    {
                        showTexbox(Language.SAM_CARD_INVALID);
                        return false;
                    }
                }
                if (isOnlyDeuces(notSelectedCard))
                {
                    showTexbox(Language.SAM_CARD_INVALID);
                    return false;
                }
                return true;
            }
            int currentRank = tableHand.getHandValueType();

            // Only the table's last card is compared, taken as its highest.
            int currentCardCount = tableHand.GetCardList().Count;
            SAMCard newTopCard = sortedCards[newCardCount - 1];
            SAMSimpleCard lastCardCurrent = tableHand.GetCardList()[currentCardCount - 1];
            // Same kind and length with a higher top rank wins. Example: a pair of 7s over a pair
            // of 5s passes; two pairs of the same rank fail, since suits are not compared here.
            if (newRank == currentRank && newCardCount == currentCardCount && newTopCard.RankCode > lastCardCurrent.RankCode)
            {
                if (isOnlyDeuces(notSelectedCard))
                {
                    showTexbox(Language.SAM_CARD_INVALID);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            // A single 2 on the table falls to any STRAIGHT_TWO_PAIR or FOUR_OF_A_KIND, as long as
            // the remaining hand is not empty and not only 2s.
            if (currentRank == SAMHandValueType.HIGH_CARD && lastCardCurrent.RankCode == SAMCardRank.DEUCE)
            {
                if (newRank == SAMHandValueType.STRAIGHT_TWO_PAIR || newRank == SAMHandValueType.FOUR_OF_A_KIND)
                {
                    if (notSelectedCard.Count > 0 && !isOnlyDeuces(notSelectedCard))
                    {
                        return true;
                    }
                }
            }
            // A pair of 2s needs four of a kind or eight cards of consecutive pairs, that is four
            // pairs.
            if (currentRank == SAMHandValueType.ONE_PAIR
                && lastCardCurrent.RankCode == SAMCardRank.DEUCE)
            {
                if (newRank == SAMHandValueType.FOUR_OF_A_KIND || (newRank == SAMHandValueType.STRAIGHT_TWO_PAIR && newCardCount == 8))
                {
                    if (notSelectedCard.Count > 0 && !isOnlyDeuces(notSelectedCard))
                    {
                        return true;
                    }
                }
            }
            // Six cards of consecutive pairs fall to four of a kind or to four consecutive pairs.
            if (currentRank == SAMHandValueType.STRAIGHT_TWO_PAIR && currentCardCount == 6)
            {
                if (newRank == SAMHandValueType.FOUR_OF_A_KIND || (newRank == SAMHandValueType.STRAIGHT_TWO_PAIR && newCardCount == 8))
                {
                    if (notSelectedCard.Count > 0 && !isOnlyDeuces(notSelectedCard))
                    {
                        return true;
                    }
                }
            }
            // Four of a kind on the table also falls to four consecutive pairs.
            if (currentRank == SAMHandValueType.FOUR_OF_A_KIND
                && newRank == SAMHandValueType.STRAIGHT_TWO_PAIR
                && newCardCount == 8)
            {
                if (notSelectedCard.Count > 0 && !isOnlyDeuces(notSelectedCard))
                {
                    return true;
                }
            }
            // A wrap-around straight on the table is beaten by a normal straight of the same
            // length, with no rank comparison, unless only 2s would be left.
            if (currentRank == SAMHandValueType.STRAIGHT_SPECIAL)
            {
                if (newRank == SAMHandValueType.STRAIGHT && newCardCount == currentCardCount && !isOnlyDeuces(notSelectedCard))
                {
                    return true;
                }
            }
            // Any case not matched above is refused, such as two straights of different lengths.
            return false;
        }


        /// <summary>
        /// Returns null for an empty list or for cards fitting no kind; otherwise a result of the
        /// chosen kind built over the sorted list.
        /// </summary>
        public static SAMEvalueResult getEvalueCard(List<SAMCard> sortedCards)
        {
            if (sortedCards == null || sortedCards.Count < 1)
            {
                UnityEngine.Debug.LogError("wtf??");
                return null;
            }
            // sort cards
            sortedCards.Sort(new SAMCardCompare());
            int length = sortedCards.Count;

            if (length == 1) // high card
            {
                return new SAMEvalueResult(SAMHandValueType.HIGH_CARD, sortedCards);
            }
            else if (length == 2)
            {
                SAMCard card1 = sortedCards[0];
                SAMCard card2 = sortedCards[1];
                if (card1.RankCode == card2.RankCode) // One-pair
                {
                    return new SAMEvalueResult(SAMHandValueType.ONE_PAIR, sortedCards);
                }
            }
            else if (length == 3)
            {
                SAMCard first = sortedCards[0];
                SAMCard last = sortedCards[2];
                // In a sorted list, equal first and last ranks mean all three match.
                if (first.RankCode == last.RankCode) // 3 card of the same
                {
                    return new SAMEvalueResult(SAMHandValueType.THREE_OF_A_KIND, sortedCards);
                }
                else
                {
                    // findStraight never uses a 2, so in this branch a set holding one can only
                    // pass as STRAIGHT_SPECIAL, which needs a THREE first and a DEUCE last.
                    List<SAMCard> run = findStraight(sortedCards);
                    if (run != null && run.Count == length)
                    {
                        return new SAMEvalueResult(SAMHandValueType.STRAIGHT, sortedCards);
                    }
                    else
                    {
                        run = findStraightSpecial(sortedCards);
                        if (run != null && run.Count == length)
                        {
                            return new SAMEvalueResult(SAMHandValueType.STRAIGHT_SPECIAL, sortedCards);
                        }
                    }
                }
            }
            else if (length == 4)
            {
                SAMCard first = sortedCards[0];
                SAMCard last = sortedCards[3];
                if (first.RankCode == last.RankCode) // 4 of a kind
                {
                    return new SAMEvalueResult(SAMHandValueType.FOUR_OF_A_KIND, sortedCards);
                }
                else
                {
                    List<SAMCard> run = findStraight(sortedCards);
                    if (run != null && run.Count == length)
                    {
                        return new SAMEvalueResult(SAMHandValueType.STRAIGHT, sortedCards);
                    }
                    else
                    {
                        run = findStraightSpecial(sortedCards);
                        if (run != null && run.Count == length)
                        {
                            return new SAMEvalueResult(SAMHandValueType.STRAIGHT_SPECIAL, sortedCards);
                        }
                    }

                }
            }
            else
            {
                // Five or more cards: a plain run first, then a wrap-around run, then consecutive
                // pairs; each must use every card.
                List<SAMCard> run = findStraight(sortedCards);
                if (run != null && run.Count == length)
                {
                    // A plain run of twelve cards is reported as ROYAL_FLUSH instead of STRAIGHT.
                    if (length == 12)
                    {
                        return new SAMEvalueResult(SAMHandValueType.ROYAL_FLUSH, sortedCards);
                    }
                    else
                    {
                        return new SAMEvalueResult(SAMHandValueType.STRAIGHT, sortedCards);
                    }
                }
                else
                {
                    run = findStraightSpecial(sortedCards);
                    if (run != null && run.Count == length)
                    {
                        return new SAMEvalueResult(SAMHandValueType.STRAIGHT_SPECIAL, sortedCards);
                    }
                    else
                    {
                        // Sets with a third card of one pair's rank fail the count test, because
                        // the pairs search keeps two cards per rank.
                        run = findStraightTwoPair(sortedCards);
                        if (run != null && run.Count == length)
                        {
                            return new SAMEvalueResult(SAMHandValueType.STRAIGHT_TWO_PAIR, sortedCards);
                        }
                    }
                }
            }
            // Reached for two unequal cards and for any set fitting no rule above.
            return null;
        }

        /// <summary>
        /// Requires three or more cards, a THREE first and a DEUCE last. It builds a chain from the
        /// cards before the tail and appends the tail, which is either the DEUCE alone or an ACE
        /// and the DEUCE. The chain is greedy and may be shorter than the list, so callers compare
        /// counts.
        /// </summary>
        public static List<SAMCard> findStraightSpecial(List<SAMCard> sortedCards)
        {
            int length = sortedCards.Count;
            if (length < 3 || sortedCards[0].RankCode != SAMCardRank.THREE || sortedCards[sortedCards.Count - 1].RankCode != SAMCardRank.DEUCE)
            {
                return null;
            }
            int index = 1;
            // index 2 means an ACE sits just before the DEUCE and both are held back as the tail;
            // index 1 holds back only the DEUCE.
            if (sortedCards[sortedCards.Count - 2].RankCode == SAMCardRank.ACE)
            {
                index = 2;
            }
            int startRank;
            SAMCard card;
            List<SAMCard> cards = new List<SAMCard>();
            // From position i, each later card one rank above the last added joins the chain;
            // others, including duplicates, are passed over.
            for (int i = 0; i < length - index; i++)
            {
                cards.Add(sortedCards[i]);
                startRank = sortedCards[i].RankCode;
                for (int j = i + 1; j < length - index; j++)
                {
                    card = sortedCards[j];
                    if (card.RankCode == startRank + 1) // phom
                    {
                        cards.Add(card);
                        startRank = card.RankCode;
                    }
                }
                // Example: 3,4,5,2 gives the chain 3-4-5 and returns 3-4-5-2; 3,4,A,2 gives 3-4,
                // then adds A and 2.
                if (cards.Count > 1)
                {
                    if (index == 2)
                    {
                        cards.Add(sortedCards[sortedCards.Count - 2]);
                    }
                    cards.Add(sortedCards[sortedCards.Count - 1]);
                    return cards;
                }
                else if (cards.Count == 1 && index == 2)
                {
                    cards.Add(sortedCards[sortedCards.Count - 2]);
                    cards.Add(sortedCards[sortedCards.Count - 1]);
                    return cards;
                }
                else
                {
                    // A lone card without that tail is dropped and the next start is tried, so a
                    // returned chain may not begin with the THREE.
                    cards.Clear();
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the greedy chain of consecutive ranks, without 2s, from the earliest start that
        /// yields three or more cards, or null; lists under three cards give null.
        /// </summary>
        public static List<SAMCard> findStraight(List<SAMCard> sortedCards)
        {
            int length = sortedCards.Count;
            if (length < 3)
            {
                return null;
            }
            int startRank;
            SAMCard card;
            List<SAMCard> cards = new List<SAMCard>();
            for (int i = 0; i < length; i++)
            {
                cards.Add(sortedCards[i]);
                startRank = sortedCards[i].RankCode;
                for (int j = i + 1; j < length; j++)
                {
                    card = sortedCards[j];
                    if (card.RankCode == startRank + 1) // phom
                    {
                        // A DEUCE never extends a run, even when its rank code follows the last
                        // card.
                        if (card.RankCode != SAMCardRank.DEUCE)
                        {
                            cards.Add(card);
                            startRank = card.RankCode;
                        }
                    }
                }
                if (cards.Count >= 3)
                {
                    return cards;
                }
                // Shorter chains are dropped and the next start is tried.
                cards.Clear();
            }
            return null;
        }

        /// <summary>
        /// Finds three or more pairs of consecutive ranks, with no DEUCE after the first rank, from
        /// the earliest start with six cards left. It returns two cards per rank, or null when no
        /// start qualifies.
        /// </summary>
        private static List<SAMCard> findStraightTwoPair(List<SAMCard> sortedCards)
        {
            int pairCount;
            int pairRank;
            int rank;
            int index = 0;
            {
                int length = sortedCards.Count;
                int len = length - 5;// 2*3= 6
                int i = 0;
                // Each start leaves at least six cards, enough for three pairs.
                for (; i < len; i++)
                {
                    // index holds where the previous scan stopped, so starts inside an already
                    // scanned stretch are skipped.
                    if (i < index)
                    {
                        continue;
                    }
                    pairCount = 0;
                    pairRank = 0;
                    rank = sortedCards[i].RankCode;
                    for (int j = i; j < length; j++)
                    {
                        index = j;
                        SAMCard card = sortedCards[j];
                        if (card.RankCode == rank) // bang nhau thi tang pairRank
                        {
                            pairRank++;
                            if (pairRank == 2) // la doi thi tang so doi len
                            {
                                // Example: 5,5,6,6,7,7 counts three pairs; a third 5 raises
                                // pairRank to 3 without adding a pair.
                                pairCount++;
                            }
                        }
                        else// khong bang nhau thi dung de check doi
                        {
                            // A rank with fewer than two cards ends the run, and so does a jump of
                            // more than one rank or a DEUCE.
                            if (pairRank < 2) // neu khong la doi thi dung lai
                            {
                                break;
                            }
                            pairRank = 0;
                            if (card.RankCode != SAMCardRank.DEUCE && card.RankCode - rank == 1) // la quan card
                            {
                                pairRank++;
                                rank = card.RankCode;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    // Three pairs is the minimum. The second pass collects the run again and caps
                    // it at 2 × pairCount cards.
                    if (pairCount > 2)
                    {
                        List<SAMCard> mixedCards = new List<SAMCard>();
                        pairRank = 0;
                        int mixedCardLength = 0;
                        rank = sortedCards[i].RankCode;
                        for (int j = i; j < length; j++)
                        {
                            SAMCard card = sortedCards[j];
                            if (card.RankCode == rank) // bang nhau thi tang pairRank
                            {
                                pairRank++;
                                // At most two cards of each rank are collected; a third of a rank
                                // is left out.
                                if (pairRank < 3) // la doi thi tang so doi len
                                {
                                    mixedCards.Add(card);
                                    mixedCardLength++;
                                }
                            }
                            else // khong bang nhau thi dung de check doi
                            {
                                if (pairRank < 2) // neu khong la doi thi dung lai
                                {
                                    break;
                                }
                                pairRank = 0;
                                if (card.RankCode != SAMCardRank.DEUCE && card.RankCode - rank == 1 && mixedCardLength < (2 * pairCount)) // la quan card
                                {
                                    pairRank++;
                                    rank = card.RankCode;
                                    mixedCards.Add(card);
                                    mixedCardLength++;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        return mixedCards;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Expects a sorted list and does not sort it. It returns the cards of the first holding
        /// found, tested in this order: ten or more cards of consecutive pairs, a plain run of
        /// twelve or more, six pairs, or four 2s or four 3s. If none is found it returns null.
        /// </summary>
        public static List<SAMCard> checkForWinST(List<SAMCard> sortedCards)
        {
            // check : 5 doi thong -> nhu the nao cung win.
            List<SAMCard> straightTwoPair = findStraightTwoPair(sortedCards);
            if (straightTwoPair != null && straightTwoPair.Count >= 10)
            {
                UnityEngine.Debug.Log("check win: 5 doi thong | 5 straightTwoPair");
                return straightTwoPair;
            }

            // check straight
            List<SAMCard> straight = findStraight(sortedCards);
            if (straight != null && straight.Count >= 12)
            {
                UnityEngine.Debug.Log("check win: sanh rong - 3 -> A");
                return straight;
            }

            // check 6 pair
            List<SAMCard> sixTwoPair = findSixTwoPair(sortedCards);
            // findSixTwoPair never returns null, and exactly twelve paired cards means six pairs.
            if (sixTwoPair.Count == 12)
            {
                UnityEngine.Debug.Log("check win: 6 doi");
                return sixTwoPair;
            }

            // Check 4 cards the same
            List<SAMCard> fourOfKind = findFourOfKind(sortedCards);
            // Only the first four of a kind in list order is tested for DEUCE or THREE.
            if (fourOfKind.Count == 4)
            {
                if (fourOfKind[0].RankCode == SAMCardRank.DEUCE
                    || fourOfKind[0].RankCode == SAMCardRank.THREE)
                {
                    UnityEngine.Debug.Log("check win: Tứ quý 3 va tu quy 2");
                    return fourOfKind;
                }
            }
            return null;
        }

        /// <summary>
        /// In a sorted list, matching ranks at i and i+3 mean four equal cards; they are returned
        /// in the order i, i+3, i+2, i+1. Lists under four cards or without a match give an empty
        /// list, never null.
        /// </summary>
        private static List<SAMCard> findFourOfKind(List<SAMCard> sortedCards)
        {
            List<SAMCard> fourOfKind = new List<SAMCard>();
            int length = sortedCards.Count;
            if (length < 4)
            {
                return fourOfKind;
            }
            SAMCard card;
            SAMCard fourthCard;
            int i = 0;
            for (; i < length - 3; i++)
            {
                card = sortedCards[i];
                fourthCard = sortedCards[i + 3];
                if (fourthCard.RankCode == card.RankCode)
                {
                    fourOfKind.Add(card);
                    fourOfKind.Add(fourthCard);
                    fourOfKind.Add(sortedCards[i + 2]);
                    fourOfKind.Add(sortedCards[i + 1]);
                    return fourOfKind;
                }
            }
            return fourOfKind;
        }

        /// <summary>
        /// Pairs up adjacent equal ranks and returns the cards of every pair; three of a rank give
        /// one pair and four give two. Example: 5,5,5,5,8,8,9 yields six cards. An empty list gives
        /// an empty result.
        /// </summary>
        private static List<SAMCard> findSixTwoPair(List<SAMCard> sortedCards)
        {
            List<SAMCard> pairCardList = new List<SAMCard>();
            int length = sortedCards.Count;
            if (length == 0)
            {
                return pairCardList;
            }
            int count = 0;
            int pairRank = 1;
            SAMCard card = sortedCards[0];
            int rank = card.RankCode;
            List<SAMCard> pair = new List<SAMCard> { card };
            for (int i = 1; i < length; i++)
            {
                card = sortedCards[i];
                if (card.RankCode == rank) // bang nhau thi tang pairRank
                {
                    pairRank++;
                    pair.Add(card);
                    if (pairRank == 2) // la doi thi tang so doi len
                    {
                        count++;
                        pairRank = 0;
                        pairCardList.AddRange(new List<SAMCard>(pair));
                        pair.Clear();
                    }
                }
                else // khong bang nhau thi dung de check doi
                {
                    pair.Clear();
                    pair.Add(card);
                    pairRank = 1;
                    rank = card.RankCode;
                }
            }
            return pairCardList;
        }



        /// <summary>
        /// Counts cards per rank code, so every code must lie in 0 to NO_OF_RANKS - 1. It then
        /// returns all cards of the lowest code that occurs at least twice, in list order, or null
        /// if no rank repeats.
        /// </summary>
        public static List<SAMCard> findGreatPair(List<SAMCard> sortedCards)
        {
            List<SAMCard> cards = new List<SAMCard>();
            int length = sortedCards.Count;
            int[] rankArray = new int[SAMCardRank.NO_OF_RANKS];
            for (int i = 0; i < sortedCards.Count; i++)
            {
                rankArray[sortedCards[i].RankCode]++;
            }
            for (int i = 0; i < rankArray.Length; i++)
            {
                if (rankArray[i] > 1)
                {
                    for (int j = 0; j < sortedCards.Count; j++)
                    {
                        if (sortedCards[j].RankCode == i)
                        {
                            cards.Add(sortedCards[j]);
                        }
                    }
                    return cards;
                }
            }
            return null;
        }
    }
}
