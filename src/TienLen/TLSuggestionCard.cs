/*
 * Finds, for a tapped card, a group in the local hand that contains it and beats the last play;
 * OnPressCard uses this to pre-select cards. getCardList sorts the hand in place, reads the type
 * and top card of the play on the table, and picks a search: same-rank groups, runs of pairs or
 * straights, plus cutting hands against a single 2, a pair of 2s, a four or a run of three pairs.
 * Each search returns an empty list instead of null when nothing fits; evalueResult must not be
 * null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TienLen
{
	public class TLSuggestionCard
	{
		public TLSuggestionCard ()
		{}
		
		public static List<TLCard> getCardList (List<TLCard> sortedCards, TLCard cardSelected, TLEvalueResult evalueResult)
		{
		    List<TLCard> cardList = new List<TLCard>();
		   if(sortedCards.Count < 1)
		        return cardList;

		    sortedCards.Sort(new TLCardCompare());
		    // A single other than a 2 matches no branch below, so no suggestion is made.
		    int typeEvalue = evalueResult.getHandValueType();
		    List<TLSimpleCard> simpleCardList = evalueResult.GetCardList();
		    TLSimpleCard topCard = simpleCardList[simpleCardList.Count-1];
		    int rankTarget = topCard.RankCode;
		    int suitTarget = topCard.SuitCode;
		    if(typeEvalue == TLHandValueType.HIGH_CARD && rankTarget == TLCardRank.DEUCE)
		    {
		        // Targets of -1 let any run of three pairs, or else any four of a kind, cut a
		        // single 2.
		        cardList = findStraightTwoPair(sortedCards, cardSelected, -1, -1, 3);
				if(cardList.Count == 0)
				{
				     // TWO
				     cardList = getOnOfKind(sortedCards, cardSelected, -1, -1, 4);
				}
		    }
		    else if(typeEvalue == TLHandValueType.ONE_PAIR)
		    {
		        cardList = getOnOfKind (sortedCards, cardSelected, rankTarget, suitTarget, 2);
		
		        // The same-rank search ignores the target, so pairs that do not beat it (lower rank,
		        // or the same rank with a lower top suit) are thrown away.
		        if(cardList.Count > 0 && (cardList[1].RankCode < rankTarget || cardList[1].RankCode == rankTarget && cardList[1].SuitCode < suitTarget))
		        {
		             cardList = new List<TLCard>();
		        }
		        if(cardList.Count == 0 )
		        {
		             // A pair below 2s gets no cutting suggestion; a pair of 2s is cut by four
		             // pairs or a four.
		             if(rankTarget == TLCardRank.DEUCE)
		             {
		                cardList = findStraightTwoPair(sortedCards, cardSelected, -1, -1, 4);
		                if(cardList.Count == 0)
		                {
		                   // TWO
		                    cardList = getOnOfKind(sortedCards, cardSelected, -1, -1, 4);
		                }
		            }
		        }
		    }
		    else if(typeEvalue == TLHandValueType.THREE_OF_A_KIND)
		    {
		        cardList = getOnOfKind(sortedCards, cardSelected, rankTarget, suitTarget, 3);
		        // The triple's third card is checked against the table's rank only.
		        if(cardList.Count > 0 && cardList[2].RankCode < rankTarget)
		        {
		             cardList = new List<TLCard>();
		        }
		    }
		    else if(typeEvalue == TLHandValueType.FOUR_OF_A_KIND)
		    {
		        cardList = getOnOfKind(sortedCards, cardSelected, rankTarget, suitTarget, 4);
		        if(cardList.Count > 0 && cardList[3].RankCode < rankTarget)
		        {
		             cardList = new List<TLCard>();
		        }
		        // Failing a higher four, a run of four pairs is tried.
		        if(cardList.Count == 0)
		        {
		            cardList = findStraightTwoPair(sortedCards, cardSelected, -1, -1, 4);
		        }
		    }
		    else if(typeEvalue == TLHandValueType.STRAIGHT)
		    {
		        cardList = findStraight(sortedCards, cardSelected, evalueResult.GetCardList());
		    }
		    else if(typeEvalue == TLHandValueType.STRAIGHT_TWO_PAIR)
		    {
		        // 5 doi thong/ 6 doi thong
		        int pairCount = evalueResult.GetCardList().Count/2;
		        cardList = findStraightTwoPair (sortedCards, cardSelected, rankTarget, suitTarget, pairCount);
		        // Only a run of three pairs can also be answered with four of a kind.
		        if(cardList.Count == 0 && pairCount == 3)
		        {
		             cardList = getOnOfKind(sortedCards, cardSelected, rankTarget, suitTarget, 4);
		        }
		    }
		
		    return cardList;
    }
    
    public static List<TLCard> findStraightTwoPair (List<TLCard> sortedCards, TLCard cardSelected, int rankTarget, int suitTarget, int totalPair)
	{
	    List<TLCard> cardList = new List<TLCard>();
	    int size = sortedCards.Count;
	    // Fewer than six cards cannot hold a run of three pairs.
	    if(size < 6) return cardList;
	
	    int totalCard = totalPair*2;
	    TLCard c1 = sortedCards[0];
        int rank = c1.RankCode;
        cardList.Add(c1);
	    for (int i=1; i<size; i++)
	    {
	        c1 = sortedCards[i];
            // 2s never start a run of pairs; a new rank restarts the search from that card.
            if(c1.RankCode == rank && c1.RankCode != TLCardRank.DEUCE)
            {
                cardList.Add(c1);//same rank
            }else {
                cardList.Clear();
                cardList.Add(c1);
                rank = c1.RankCode;
                continue;
            }
            
            if(cardList.Count == 2)
            {
                rank = c1.RankCode + 1;
        
                List<TLCard> pair = new List<TLCard>();
                // From a found pair, later cards of the next rank are collected two at a time;
                // other ranks are skipped.
                for (int j=i+1; j<size; j++)
                {
                    c1 = sortedCards[j];
                    if(c1.RankCode != rank || c1.RankCode == TLCardRank.DEUCE)
                    {
                        continue;
                    }
                    // The tapped card of this rank completes the pair in place of a lower suit.
                    pair.Add(pair.Count == 1 && c1.RankCode == cardSelected.RankCode && pair[0] != cardSelected ? cardSelected : c1);//same rank
                    if(pair.Count == 2)
                    {
                        rank ++;
                        cardList.AddRange(pair);
                        pair.Clear();
                    }
                    // With tapped 4d in 4s 4h 4d, the pair becomes 4s,4d; for hand 33 44 55 and a
                    // target of -1 all six cards are returned.
                    if(cardList.Count == totalCard)
                    {
                        // check if found: the top card of the last pair must beat the table
                        if(cardList[totalCard-1].RankCode > rankTarget || (cardList[totalCard-1].RankCode == rankTarget && cardList[totalCard-1].SuitCode > suitTarget))
                        {
                            // check selected card in cardList
                            if(cardList.Contains(cardSelected))
                            {
                                return cardList;
                            }
                        }
                        cardList.Clear();
                        break;
                    }
                }
            }
            cardList.Clear();
		}
		return new List<TLCard>();
	}
    
    protected static List<TLCard> findStraight (List<TLCard> sortedCards, TLCard cardSelected, List<TLSimpleCard> simpleCards)
	{
	    int size = simpleCards.Count;
	    int firstRank = simpleCards[0].RankCode;
	    int firstSuit = simpleCards[0].SuitCode;
	    int lastRank = simpleCards[size-1].RankCode;
	    int lastSuit = simpleCards[size-1].SuitCode;
	
	    int cardCount = sortedCards.Count;
	    if(cardCount < size) return new List<TLCard>();
	
	    TLCard c1;
	    List<TLCard> cardList = new List<TLCard>();
	    int rank;
	    for (int i=0; i<cardCount; i++)
	    {
	        cardList.Add(sortedCards[i]);
	        rank = sortedCards[i].RankCode;
	        if(rank < firstRank)
	             cardList.Clear();
	        else
	        {
	            for (int j=i+1; j<cardCount; j++)
	            {
	                 // A list longer than the table's straight ends this start.
	                 if(cardList.Count > size) break;
	
	                c1 = sortedCards[j];
	                if(c1.RankCode != TLCardRank.DEUCE && c1.RankCode == rank+1)
	                {
	                    // The tapped card is taken for its rank in place of a lower suit.
	                    cardList.Add(c1.RankCode == cardSelected.RankCode ? cardSelected : c1);
	                    rank = c1.RankCode;
	                }else if(c1.RankCode > rank+1){
	                    cardList.Clear();
	                    break;
	                }
	
	                if(cardList.Count == size)
	                {
	                    // check if found: the run's top card, not a skipped one, must beat the table
	                    if(cardList[size-1].RankCode > lastRank || (cardList[size-1].RankCode == lastRank && cardList[size-1].SuitCode > lastSuit))
	                    {
	                        // check selected card in cardList
	                        if(cardList.Contains(cardSelected))
	                        {
	                            return cardList;
	                        }
	                        Debug.Log("ko chua card selected");
	                        break;
	                    }
	                }
	            }
	                cardList.Clear();
	        }
		}
		return new List<TLCard>();
	}
	
	public static List<TLCard> getOnOfKind (List<TLCard> sortedCards, TLCard cardSelected, int rankTarget, int suitTarget, int totalOfKind)
	{
	    List<TLCard> cardList = new List<TLCard>();
	    int size = sortedCards.Count;
	    // Cards of one rank are gathered as a window of totalOfKind; the window slides until it
	    // contains the tapped card.
	    if(size < totalOfKind) return cardList;
	
	    TLCard c1 = sortedCards[0];
	    int rank = c1.RankCode;
	    cardList.Add(c1);
	
	    for (int i=1; i<size; i++)
	    {
	        c1 = sortedCards[i];
	        if(c1.RankCode == rank)
	        {
	            cardList.Add(c1);
	            if(cardList.Count == totalOfKind)
	            {
	                // For 7a 7b 7c with 7c tapped and a size of 2, 7a,7b fails, 7a is dropped, and
	                // 7b,7c is returned.
	                if(cardList.Contains(cardSelected))
	                {
	                    return cardList;
	                }
	                // Keep the last cards, so a later card of this rank can still complete a group.
	                cardList.RemoveAt(0);
	                rank = c1.RankCode;
	            }
	        }
	        else
	        {
	            cardList.Clear();
	            cardList.Add(c1);
	            rank = c1.RankCode;
	        }
	    }
	    return new List<TLCard>();
    }
    
   public static TLCard getThreeSpade(List<TLCard> list)
   {
        // Returns the first three of spades in list order, or null.
        foreach (TLCard card in list) {
            if (card.RankCode == TLCardRank.THREE && card.SuitCode == TLCardRank.SPADES) {
                return card;
            }
        }
        return null;
   }

    public static bool hasCard(List<TLCard> list, int rank)
    {
        // A null list counts as holding no card.
        if(list == null) return false;
        foreach (TLCard card in list) {
            if (card.RankCode == rank) {
                    return true;
            }
        }
        return false;
    }
    
    public static bool hasCard(List<TLCard> list, int rank, int suit)
    {
        if(list == null) return false;
        foreach (TLCard card in list) {
            if (card.RankCode == rank && card.SuitCode == suit) {
                    return true;
            }
        }
        return false;
    }

    public static bool hasCardRank(List<TLCard> list, int rank)
    {
        foreach (TLCard card in list) {
            if (card.RankCode == rank) {
                    return true;
            }
        }
        return false;
    }
	}
}
