/*
 * Sorts a set of cards, classifies it as a TienLen hand and decides whether it beats the last
 * play. getEvalueCard sorts the caller's list in place, so the last card is the top card, and then
 * classifies by size: single, pair, three or four of a kind, straight, or run of pairs, or null
 * when nothing fits. CheckValid compares type, size and top card with the play on the table and
 * then applies the cutting rules against 2s, fours and runs of pairs. checkForWinST checks a dealt
 * hand for instant-win patterns, and TLHandValueType holds the type codes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TienLen
{
public class TLHandEvaluator
{
	public TLHandEvaluator ()
	{
		
	}
	
	//-------------------------------------------------------------------------
    public static bool CheckValid (List<TLCard> sortedCards, TLEvalueResult lastPlay)
    {
		if(sortedCards == null || sortedCards.Count < 1)
		     return false;
		
		// This call sorts sortedCards in place, and the top-card choice below depends on that.
		TLEvalueResult r1 = getEvalueCard(sortedCards);
		if(r1 == null)
		     return false;
		
		if(lastPlay == null) return true;
			
		int v1 = r1.getHandValueType();
		int v2 = lastPlay.getHandValueType();
		int size1 = sortedCards.Count;
		int size2 = lastPlay.GetCardList().Count;
		
		// After the sort the last card is the highest, and lastPlay was sorted the same way when
		// it was evaluated.
		TLCard c1 = sortedCards[size1-1];
		TLSimpleCard c2 = lastPlay.GetCardList()[size2-1];
		
		// The usual case: same type and size, won by a higher top rank, or by the same rank with a
		// higher suit.
		if(v1 == v2 && size1 == size2)
		{              
		    if(c1.RankCode > c2.RankCode||(c1.RankCode == c2.RankCode && c1.SuitCode > c2.SuitCode))
		    {
		        return true;
		    }
		}
		
		if(v2==TLHandValueType.HIGH_CARD && v1==TLHandValueType.HIGH_CARD)
		{
		    if(c1.RankCode == c2.RankCode && c1.SuitCode > c2.SuitCode)
		    {
		        return true;
		    }
		}
		
		// A single 2 can be cut by a run of pairs or by four of a kind.
		if(v2==TLHandValueType.HIGH_CARD && c2.RankCode == TLCardRank.DEUCE)
		{
		    // Any length of run of pairs qualifies here, even a run of three.
		    if(v1==TLHandValueType.STRAIGHT_TWO_PAIR || v1==TLHandValueType.FOUR_OF_A_KIND)
		    {
		        return true;
		    }
		}
		
		if(v2==TLHandValueType.ONE_PAIR && c2.RankCode == TLCardRank.DEUCE)
		{
		    // A pair of 2s needs a run of four pairs (8 cards) or four of a kind.
		    if((v1==TLHandValueType.STRAIGHT_TWO_PAIR && size1==8)||v1==TLHandValueType.FOUR_OF_A_KIND)
		    {
		        return true;
		    }
		}
		
		// A run of three pairs is beaten by four of a kind or a run of four pairs.
		if(v2==TLHandValueType.STRAIGHT_TWO_PAIR && size2==6)
		{
		    if(v1==TLHandValueType.FOUR_OF_A_KIND||(v1==TLHandValueType.STRAIGHT_TWO_PAIR && size1==8))
		    {
		        return true;
		    }
		}
		
		// Four of a kind is beaten only by a run of four pairs.
		if(v2==TLHandValueType.FOUR_OF_A_KIND && v1==TLHandValueType.STRAIGHT_TWO_PAIR&&size1==8)
		{
		    return true;
		}
			
        return false;
   }       
   
   public static TLEvalueResult getEvalueCard(List<TLCard> sortedCards)
   {
		if(sortedCards == null || sortedCards.Count < 1)
		{
		     Debug.LogError("wtf??");
		     return null;
		}
		// The caller's list is reordered, which is how CardSelected ends up sorted.
		sortedCards.Sort(new TLCardCompare());
		int size = sortedCards.Count;
		
		if(size == 1)
		{
		    return new TLEvalueResult(TLHandValueType.HIGH_CARD, sortedCards);
		}
		if(size == 2)
		{
		    TLCard c1 = sortedCards[0];
		    TLCard c2 = sortedCards[1];
		    if(c1.RankCode == c2.RankCode)
		    {
		        //pair
		        return new TLEvalueResult(TLHandValueType.ONE_PAIR, sortedCards);
		    }
		}
		else if(size == 3)
		{
		    TLCard c1 = sortedCards[0];
		    TLCard c2 = sortedCards[2];
		    // In sorted order, the first and third cards share a rank only when all three do.
		    if(c1.RankCode == c2.RankCode)
		    {
		        //three of a kind
		        return new TLEvalueResult(TLHandValueType.THREE_OF_A_KIND, sortedCards);
		    }
		
		    List<TLCard> cardList = findStraight(sortedCards);
		    if(cardList != null && cardList.Count == size)
		    {
		        //straight
		        return new TLEvalueResult(TLHandValueType.STRAIGHT, sortedCards);
		    }
		}
		else if(size == 4)
		{
		    TLCard c1 = sortedCards[0];
		    TLCard c2 = sortedCards[3];
		    if(c1.RankCode == c2.RankCode)
		    {
		        //four of a kind
		        return new TLEvalueResult(TLHandValueType.FOUR_OF_A_KIND, sortedCards);
		    }

		    List<TLCard> cardList = findStraight(sortedCards);
		    if(cardList != null && cardList.Count == size)
		    {
		        //straight
		        return new TLEvalueResult(TLHandValueType.STRAIGHT, sortedCards);
		    }
		}
		else
		{
		    List<TLCard> cardList = findStraight(sortedCards);
		    // Only a run that uses every card counts; a 12-card straight gets the ROYAL_FLUSH
		    // code.
		    if(cardList != null && cardList.Count == size)
		    {
		        //straight
		        return new TLEvalueResult((size==12?TLHandValueType.ROYAL_FLUSH:TLHandValueType.STRAIGHT), sortedCards);
		    }
		    // Runs of pairs are tried only at five or more cards, and findStraightTwoPair needs at
		    // least six.
		    cardList = findStraightTwoPair(sortedCards);
		    if(cardList != null && cardList.Count == size)
		    {
		        //straight two pair
		        return new TLEvalueResult(TLHandValueType.STRAIGHT_TWO_PAIR, sortedCards);
		    }
		}
		return null;
   }
   
    //-------------------------------------------------------------------------
    public static List<TLCard> findStraight(List<TLCard> sortedCards)
    {
        int size = sortedCards.Count;
        if(size < 3) return null;

        List<TLCard> cardList = new List<TLCard>();

        // check for straight
        int rank;
        TLCard c2;
        // Each start card is tried in turn, and the first run of three or more is returned, even
        // if it leaves cards out.
        for(int i=0; i<size; i++)
        {
            cardList.Add(sortedCards[i]);
            rank = sortedCards[i].RankCode;
            for (int j=i+1; j<size; j++)
            {
                c2 = sortedCards[j];
                // Repeated ranks and 2s are skipped. For 3,4,4,5 the run is 3,4,5: three cards,
                // which getEvalueCard rejects as fewer than four.
                if(c2.RankCode != TLCardRank.DEUCE && c2.RankCode == rank+1)
                {
                    cardList.Add(c2);
                    rank = c2.RankCode;
                }
            }
            if(cardList.Count >= 3)
            {
                return cardList;
            }
            cardList.Clear();
        }
        return null;
    }
    
    private static List<TLCard> findStraightTwoPair (List<TLCard> sortedCards)
    {
        int size = sortedCards.Count;
        int jpast = 0;
        
        // Start points go up to size-6, leaving at least six cards; jpast skips starts that an
        // earlier scan already passed.
        for(int i=0; i<size-5; i++)
        {
            if(i < jpast) continue;
            
            //list number of two pair
            int totalPair = 0;
            int countDup = 0;
            int rank = sortedCards[i].RankCode;

            for (int j=i; j<size; j++)
            {
                jpast = j;
                
                TLCard c2 = sortedCards[j];
                // The first pass counts pairs: each rank needs at least two cards, and the next
                // rank must be exactly one higher and not a 2.
                if(c2.RankCode == rank)
                {
                    //same rank
                    countDup ++;
                    if(countDup == 2)
                    {
                        //two pair
                        totalPair ++;
                    }
                }
                else
                {
                    // wrong rank or sande three of a kind
                    if(countDup < 2)
                    {
                        break;
                    }

                    countDup = 0;
                    if(c2.RankCode != TLCardRank.DEUCE && (c2.RankCode - rank == 1))
                    {
                        countDup ++;
                        rank = c2.RankCode;
                    }
                    else break;
                }
            }
            
            // More than two pairs are needed, so at least three consecutive pairs.
            if(totalPair > 2)
            {
                //we have found the straight two pair
                //now convert to list card
                List<TLCard> cardList = new List<TLCard>();
                countDup = 0;
                int totalCard = 0;

                rank = sortedCards[i].RankCode;
                for (int j=i; j<size; j++)
                {
                    TLCard c2 = sortedCards[j];
                    if(c2.RankCode == rank)
                    {
                        //same rank
                        countDup ++;
                        // The second pass takes at most two cards of each rank, so 333 444 555
                        // gives six cards and a 9-card set fails the size check.
                        if(countDup < 3)
                        {
                             cardList.Add(c2);
                             totalCard ++;
                        }
                    }
                    else
                    {
                        // wrong rank or sande three of a kind
                        if(countDup < 2)
                        {
                            break;
                        }

                        countDup = 0;
                        if(c2.RankCode != TLCardRank.DEUCE && c2.RankCode - rank == 1 && totalCard < 2*totalPair)
                        {
                            countDup ++;
                            rank = c2.RankCode;
                            cardList.Add(c2);
                            totalCard ++;
                        }
                        else break;
                    }
                }
                return cardList;
            }
        }
        return null;
    }

	public static List<TLCard> checkForWinST(List<TLCard> sortedCards)
    {
        // check straight and straight two pair
        List<TLCard> cardList = findStraightTwoPair(sortedCards);
        // Instant wins, checked in order: five or more consecutive pairs, a straight of 12 or more
        // cards, six pairs, then four 3s or four 2s.
        if(cardList != null && cardList.Count >= 10)
        {
            Debug.Log("check win: 5 doi thong | 5 straightTwoPair");
            return cardList;
        }
        cardList = findStraight(sortedCards);
        if(cardList != null && cardList.Count >= 12)
        {
            Debug.Log("check win: sanh rong - 3 -> A");
            return cardList;
        }
        List<TLCard> pairList = findSixTwoPair(sortedCards);
        if(pairList.Count == 12)
        {
            Debug.Log("check win: 6 doi");
            return pairList;
        }
        cardList = findFourOfKind(sortedCards);
        if(cardList.Count == 4)
        {
            if(cardList[0].RankCode == TLCardRank.DEUCE || cardList[0].RankCode == TLCardRank.THREE)
            {
                Debug.Log("check win: Tứ quý 3 va tu quy 2");
                return cardList;
            }
        }

        return null;
    }
    
    /// <summary>
    /// Returns the first four 3s or four 2s in the sorted list, or an empty list if there are
    /// none.
    /// </summary>
    private static List<TLCard> findFourOfKind (List<TLCard> sortedCards)
    {
        List<TLCard> cardList = new List<TLCard>();
        int size = sortedCards.Count;
        if(size < 4) return cardList;
        
        TLCard c1;
        TLCard c2;
        
        for (int i=0; i<size-3; i++)
        {
            c1 = sortedCards[i];
            c2 = sortedCards[i+3];
            if(c2.RankCode == c1.RankCode && (c1.RankCode == TLCardRank.THREE || c1.RankCode == TLCardRank.DEUCE))
            {
                // The four cards are added as i, i+3, i+2, i+1, which is not their sorted order.
                cardList.Add(c1);
                cardList.Add(c2);
                cardList.Add(sortedCards[i+2]);
                cardList.Add(sortedCards[i+1]);
                return cardList;
            }
        }
        return cardList;
    }
    
    private static List<TLCard> findSixTwoPair(List<TLCard> sortedCards)
    {
        List<TLCard> cardList = new List<TLCard>();
        int size = sortedCards.Count;
        if(size == 0) return cardList;

        int pairCount = 0;
        int dupCount = 1;
        TLCard c1 = sortedCards[0];

        int rank = c1.RankCode;
        List<TLCard> pair = new List<TLCard>();
        pair.Add(c1);
        for (int i=1; i<size; i++)
        {
            c1 = sortedCards[i];
            if(c1.RankCode == rank)
            {
                dupCount ++;
                pair.Add(c1);
                // dupCount returns to 0 after each pair, so four of a kind counts as two pairs and
                // three of a kind as one.
                if(dupCount == 2)
                {
                     pairCount ++;
                     dupCount = 0;
                     cardList.AddRange(pair);
                     pair.Clear();
                }
            }
            else
            {
                pair.Clear();
                pair.Add(c1);
                dupCount = 1;
                rank = c1.RankCode;
            }
        }
        // All paired cards are returned; checkForWinST asks for 12, meaning six pairs.
        return cardList;
    }

	public static List<TLCard> findGreatPair (List<TLCard> sortedCards)
	{
	    List<TLCard> cardList = new List<TLCard>();
	    int size = sortedCards.Count;
	
	    // Cards are counted per rank code, which must lie below NO_OF_RANKS.
	    int[] rankCounts = new int[TLCardRank.NO_OF_RANKS];
	    for (int i = 0; i < sortedCards.Count; i++)
	    {
	        rankCounts[sortedCards[i].RankCode]++;
	    }
	    for (int i = 0; i < rankCounts.Length; i++)
	    {
	        // The lowest rank code held two or more times wins, and all its cards are returned,
	        // which may be three or four; null when no rank repeats.
	        if (rankCounts[i] > 1)
	        {
	            for (int j = 0; j < sortedCards.Count; j++)
	            {
	                if(sortedCards[j].RankCode==i){
                        cardList.Add(sortedCards[j]);
                    }
	            }
	            return cardList;
	        }
	    }
	    return null;
    }
}

public class TLHandValueType
{
    public TLHandValueType()
    {}
    /// <summary>
    /// CheckValid compares these codes only for equality, never by size.
    /// </summary>
    public const int HIGH_CARD = 0;
    public const int ONE_PAIR = 1;
    public const int THREE_OF_A_KIND = 2;
    public const int FOUR_OF_A_KIND = 3;
    public const int STRAIGHT = 4;
    public const int STRAIGHT_TWO_PAIR = 5;
    public const int ROYAL_FLUSH = 6;
}
}
