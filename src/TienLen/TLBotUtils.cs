/*
 * Finds cards in a Tien Len hand that can beat the last played hand. getCardList sorts the hand
 * ascending by rank and then suit. It reads the hand type and top card from a TLEvalueResult and
 * dispatches to a finder for a single, N of a kind, a straight or a run of consecutive pairs. Each
 * finder scans the sorted list from the low end and returns the first set that qualifies, or an
 * empty list when none does. Rank codes run from three (0) up to deuce (12). The other helpers
 * test a list for a rank or card, pick one play from several candidates, and find the three of
 * spades.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace TienLen
{
    public class TLBotUtils {
        /// <summary>
        /// Returns cards from sortedCards that beat the hand in evalueResult, or an empty list when
        /// nothing fits or the hand type has no branch below.
        /// </summary>
        public static List<TLCard> getCardList(List<TLCard> sortedCards, TLEvalueResult evalueResult) {
            Debug.LogError("BotUtils getCardList");
            List<TLCard> listCard = new List<TLCard>();
            if (sortedCards.Count < 1) {
                return listCard;
            }

            // Sorts the caller's list in place, even when evalueResult is null; every finder below
            // relies on this ascending rank-then-suit order.
            sortedCards.Sort (new TLCardCompare ());

            if (evalueResult == null) {
                return listCard;
            }

            int handType = evalueResult.getHandValueType ();

            // The last card of the played hand is used as the top card to beat.
            TLSimpleCard card = evalueResult.GetCardList () [evalueResult.GetCardList ().Count - 1];
            int rankCode = card.RankCode;
            int suitCode = card.SuitCode;
            // A single is beaten by a higher single; against a single deuce, three consecutive
            // pairs are tried next, then four of a kind of any rank.
            if (handType == TLHandValueType.HIGH_CARD) {
                listCard = getHighCard (sortedCards, rankCode, suitCode);
                if (listCard.Count == 0 && rankCode == TLCardRank.DEUCE) {
                    listCard = findStraightTwoPair (sortedCards, -1, -1, 3);
                    if (listCard.Count == 0) {
                        listCard = getOnOfKind (sortedCards, -1, -1, 4);
                    }
                }
            } else if (handType == TLHandValueType.ONE_PAIR) {
                // Against a pair of deuces the fallbacks are four consecutive pairs, then any four
                // of a kind.
                listCard = getOnOfKind (sortedCards, rankCode, suitCode, 2);
                if (listCard.Count == 0 && rankCode == TLCardRank.DEUCE) {
                    listCard = findStraightTwoPair (sortedCards, -1, -1, 4);
                    if (listCard.Count == 0) {
                        listCard = getOnOfKind (sortedCards, -1, -1, 4);
                    }
                }
            } else if (handType == TLHandValueType.THREE_OF_A_KIND) {
                listCard = getOnOfKind (sortedCards, rankCode, suitCode, 3);
            } else if (handType == TLHandValueType.FOUR_OF_A_KIND) {
                // When no higher four of a kind exists, four consecutive pairs of any rank are
                // tried instead.
                listCard = getOnOfKind (sortedCards, rankCode, suitCode, 4);
                if (listCard.Count == 0) {
                    listCard = findStraightTwoPair (sortedCards, -1, -1, 4);
                }
            } else if (handType == TLHandValueType.STRAIGHT) {
                listCard = findStraight (sortedCards, evalueResult.GetCardList ());
            } else if (handType == TLHandValueType.STRAIGHT_TWO_PAIR) {
                // The pair count comes from the played hand's size; for example, 6 cards give 3
                // pairs.
                listCard = findStraightTwoPair (sortedCards, rankCode, suitCode, evalueResult.GetCardList ().Count / 2);
            }

            return listCard;
        }

        /// <summary>
        /// Looks for totalPair pairs of consecutive non-deuce ranks whose top card beats
        /// rankTarget, then suitTarget; -1 for both accepts any run. With fewer than 6 cards the
        /// result is empty. For example, with totalPair 3 and target -1, a hand holding two threes,
        /// two fours and two fives returns all six cards.
        /// </summary>
        public static List<TLCard> findStraightTwoPair(List<TLCard> sortedCards, int rankTarget, int suitTarget, int totalPair) {
            List<TLCard> res = new List<TLCard>();
            int size = sortedCards.Count;
            if (size < 6) {
                return res;
            }

            int total = totalPair * 2;
            TLCard card = sortedCards[0];
            int currentRank = card.RankCode;

            res.Add (card);
            for (int i = 1; i < size; i++) {
                card = sortedCards [i];
                // Two cards of one rank open a run; any other card restarts the search at itself.
                if (card.RankCode == currentRank && card.RankCode != TLCardRank.DEUCE) {
                    res.Add (card);
                } else {
                    res.Clear ();
                    res.Add (card);
                    currentRank = card.RankCode;
                    continue;
                }

                // Once a pair is found, later cards are scanned for the next rank up. Each time
                // two cards are collected they are appended and the wanted rank steps up again;
                // extra cards of a rank already paired are passed over.
                if (res.Count == 2) {
                    currentRank++;
                    List<TLCard> pair = new List<TLCard> ();
                    for (int j = i + 1; j < size; j++) {
                        card = sortedCards[j];
                        if (card.RankCode != currentRank || card.RankCode == TLCardRank.DEUCE) {
                            continue;
                        }

                        pair.Add (card);
                        if (pair.Count == 2) {
                            currentRank++;
                            res.AddRange (pair);
                            pair.Clear ();
                        }
                        if (res.Count == total) {
                            // card is the second card of the highest pair, so the run's top is
                            // compared with the target by rank first and then by suit.
                            if (card.RankCode > rankTarget || (card.RankCode == rankTarget && card.SuitCode > suitTarget)) {
                                return res;
                            } else {
                                res.Clear ();
                                break;
                            }
                        }
                    }
                }
                // res is emptied before the next card is read, while currentRank keeps any steps
                // made above.
                res.Clear ();
            }
            return new List<TLCard> ();
        }

        /// <summary>
        /// Looks for a straight as long as simpleCards, starting no lower than its first rank,
        /// whose top beats its last card by rank and then suit; simpleCards is read as ascending
        /// and must not be empty. For example, against three-four-five topped by the five of
        /// diamonds, a hand holding the three and four of spades and the fives of clubs and hearts
        /// first reaches the five of clubs and fails on suit. It then swaps in the five of hearts
        /// and returns.
        /// </summary>
        protected static List<TLCard> findStraight(List<TLCard> sortedCards, List<TLSimpleCard> simpleCards) {
            Debug.LogError("findStraight");
            int length = simpleCards.Count;
            int minRank = simpleCards[0].RankCode;
            int minSuit = simpleCards[0].SuitCode;

            int maxRank = simpleCards[length - 1].RankCode;
            int maxSuit = simpleCards[length - 1].SuitCode;

            int size = sortedCards.Count;
            if (size < length) {
                return new List<TLCard>();
            }

            List<TLCard> res = new List<TLCard>();
            int currentRank;
            TLCard currentCard;
            for (int i = 0; i < size; i++) {
                res.Add(sortedCards[i]);
                currentRank = sortedCards[i].RankCode;
                // Starts below the played straight's lowest rank are skipped.
                if (currentRank < minRank) {
                    res.Clear();
                    continue;
                }

                for (int j = i + 1; j < size; j++) {
                    // Reached once a further consecutive card has made the run longer than length;
                    // this start is then abandoned.
                    if (res.Count > length) {
                        break;
                    }

                    currentCard = sortedCards[j];
                    // A card of the same rank as the last one in the run is skipped (5 5 in the
                    // hand), unless the run is full and it gives the top a higher suit; any other
                    // card not exactly one rank higher ends the attempt.
                    if (currentCard.RankCode == currentRank) {
                        if (res.Count < length) {
                            continue;
                        }
                        res[length - 1] = currentCard;
                    } else if (currentCard.RankCode != TLCardRank.DEUCE && currentCard.RankCode == currentRank + 1) {
                        // A deuce never extends a run, so an ace is the highest rank a run can
                        // reach this way.
                        res.Add(currentCard);
                        currentRank = currentCard.RankCode;
                    } else {
                        res.Clear();
                        break;
                    }

                    if (res.Count == length) {
                        if (currentCard.RankCode > maxRank || (currentCard.RankCode == maxRank && currentCard.SuitCode > maxSuit)) {
                            return res;
                        }
                    }
                }
                // Nothing was found from this start, so the next card is tried as a new lowest
                // card.
                res.Clear();
            }
            return new List<TLCard>();
        }

        /// <summary>
        /// Returns the first candidate unless there are more than two and aggression is at least
        /// 100, in which case a random one is returned; with no candidates the result is empty.
        /// </summary>
        protected static List<TLCard> getRsultFromAll(List<List<TLCard>> allList, int aggression) {
            int length = allList.Count;
            // The integer Random.Range excludes its upper bound, so random is always a valid index
            // when the list is not empty.
            int random = UnityEngine.Random.Range(0, length);
            if (length < 1) {
                return new List<TLCard>();
            }
            if (length > 2 && aggression >= 100) {
                return allList[random];
            }
            return allList[0];
        }

        /// <summary>
        /// Returns the first totalOfKind cards of the lowest rank that beat rankTarget, then
        /// suitTarget by the top suit; -1 accepts any rank.
        /// </summary>
        public static List<TLCard> getOnOfKind(List<TLCard> sortedCards, int rankTarget, int suitTarget, int totalOfKind) {
            List<TLCard> res = new List<TLCard>();
            int size = sortedCards.Count;
            if (size < totalOfKind) {
                return res;
            }

            TLCard card = sortedCards[0];
            int rank = card.RankCode;
            res.Add(card);

            for (int i = 1; i < size; i++) {
                card = sortedCards[i];
                // Only cards after the first in a run are checked against the target, and suits
                // ascend within a rank, so the last card added is the top. A failing card restarts
                // the run at itself. For example, against a pair topped by the seven of clubs, the
                // sevens of spades and diamonds pass, because diamonds ranks above clubs.
                if (card.RankCode == rank && (rank > rankTarget || rank == rankTarget && card.SuitCode > suitTarget)) {
                    res.Add(card);
                    if (res.Count == totalOfKind) {
                        Debug.Log("Found res.Count " + res.Count + " |total: " + totalOfKind);
                        Debug.Log("Found res. added ");
                        return res;
                    }
                } else {
                    res.Clear();
                    res.Add(card);
                    rank = card.RankCode;
                }
            }
            return new List<TLCard>();
        }

        
        /// <summary>
        /// The three of spades, or null when absent.
        /// </summary>
        public static TLCard getThreeSpade(List<TLCard> list) {
            foreach (TLCard card in list) {
                if (card.RankCode == TLCardRank.THREE && card.SuitCode == TLCardRank.SPADES) {
                    return card;
                }
            }
            return null;
        }

        public static bool hasCard(List<TLCard> list, int rank) {
            if (list == null) {
                return false;
            }
            foreach (TLCard card in list) {
                if (card.RankCode == rank) {
                    return true;
                }
            }
            return false;
        }

        public static bool hasCard(List<TLCard> list, int rank, int suit) {
            if (list == null) {
                return false;
            }
            foreach (TLCard card in list) {
                if (card.RankCode == rank && card.SuitCode == suit) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs the same test as hasCard(list, rank), but a null list throws here instead of giving
        /// false.
        /// </summary>
        public static bool hasCardRank(List<TLCard> list, int rank) {
            foreach (TLCard card in list) {
                if (card.RankCode == rank) {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Returns the first card above the target by rank and then suit, which in the ascending
        /// list is the lowest card that beats it; the result is empty if there is none.
        /// </summary>
        protected static List<TLCard> getHighCard(List<TLCard> sortedCards, int rankTarget, int suitTarget) {
            int size = sortedCards.Count;
            List<TLCard> res = new List<TLCard>();

            for (int i = 0; i < size; i++) {
                TLCard c = sortedCards[i];
                if (c.RankCode > rankTarget || (c.RankCode == rankTarget && c.SuitCode > suitTarget)) {
                    res.Add(c);
                    return res;
                }
            }
            return res;
        }
    }
}
