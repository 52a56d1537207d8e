using UnityEngine;
using System.Collections.Generic;
using SouthernPoker;
public class OfflineHandEvaluator
{
	public OfflineHandEvaluator ()
	{
	}

	public static bool checkValid(List<OfflineCard> sortedCards,OfflineEvalueResult e){
		if (sortedCards==null || sortedCards.Count < 1)
		{
			return false;
		}
		// Sorts the caller's list in place by rank, then suit, so the last element is the highest
		// card; callers see the reordered list.
		sortedCards.Sort(new OfflineCardCompare());
		
		OfflineEvalueResult e2 = OfflineHandEvaluator.getEvalueCard(sortedCards);
		if (e2 == null)
		{
			return false;
		}
		// With no previous play to beat, any recognised combination is a legal lead.
		if (e == null)
		{
			return true;
		}
		int valueType = e2.getHandValueType();
		int valueType2 = e.getHandValueType();
		int length = sortedCards.Count;
		int num3 = e.getSimpleCards().Length;
		// Plays are compared by their highest card only, because both lists are sorted ascending.
		OfflineCard card = sortedCards[length - 1];
		OfflineSimpleCard card2 = e.getSimpleCards()[num3 - 1];
		// Same combination type and same card count: the higher top card wins, with suit breaking
		// a rank tie.
		if ((valueType == valueType2) && (length == num3))
		{
			if ((card.getRank() > card2.getRank()) || ((card.getRank() == card2.getRank()) && (card.getSuit() > card2.getSuit())))
			{
				return true;
			}
		}
		if (((valueType2 == 0) && (valueType == 0)) && ((card.getRank() == card2.getRank()) && (card.getSuit() > card2.getSuit())))
		{
			return true;
		}
		// Rank 12 is the highest rank; a single of that rank can be beaten by a four-of-a-kind (3)
		// or by any run of pairs (5).
		if ((valueType2 == 0) && (card2.getRank() == 12))
		{
			if ((valueType == 5) || (valueType == 3))
			{
				return true;
			}
		}
		// A pair of rank 12 needs a four-of-a-kind or a run of pairs with 8 cards, meaning four
		// consecutive pairs.
		if ((valueType2 == 1) && (card2.getRank() == 12))
		{
			if (((valueType == 5) && (length == 8)) || (valueType == 3))
			{
				return true;
			}
		}
		// A run of three pairs (6 cards) is beaten by a four-of-a-kind or by four consecutive
		// pairs.
		if ((valueType2 == 5) && (num3 == 6))
		{
			if ((valueType == 3) || ((valueType == 5) && (length == 8)))
			{
				return true;
			}
		}
		// Four consecutive pairs (8 cards) also beat a four-of-a-kind.
		if (((valueType2 == 3) && (valueType == 5)) && (length == 8))
		{
			return true;
		}
		return false;
	}

	
	/// <summary>
	/// e is the play being beaten and e2 is the beating play. The conditions mirror the special
	/// cases in checkValid and must be kept in step with them.
	/// </summary>
	public static void playerKillOrFault(OfflineEvalueResult e,OfflineEvalueResult e2,OfflinePlayer actor,OfflinePlayer oldPlayer){
		if ((e == null) || (e2 == null))
		{
			return;
		}
		int valueType = e2.getHandValueType();
		int valueType2 = e.getHandValueType();//cai bi dan
		int length = e2.getSimpleCards().Length;
		OfflineSimpleCard card = e2.getSimpleCards()[length - 1];
		int num3 = e.getSimpleCards().Length;
		OfflineSimpleCard card2 = e.getSimpleCards()[num3 - 1];
		if ((valueType2 == 0) && (card2.getRank() == 12))
		{
			if ((valueType == 5) || (valueType == 3))
			{
				// No reward or penalty is given when the beaten player has no cards left in hand.
				if(oldPlayer.getCardList().Count > 0){
					actor.KillDeuce();
					oldPlayer.FailKillDeuce();
				}
			}
		}
		if ((valueType2 == 1) && (card2.getRank() == 12))
		{
			if (((valueType == 5) && (length == 8)) || (valueType == 3))
			{
				if(oldPlayer.getCardList().Count > 0){
					actor.KillPairDeuce();
					oldPlayer.FailKillPairDeuce();
				}
			}
		}
		if ((valueType2 == 5) && (num3 == 6))
		{
			if ((valueType == 3) || ((valueType == 5) && (length == 8)))
			{
				if(oldPlayer.getCardList().Count > 0){
					actor.KillStraightPair();
					oldPlayer.FailKillStraightPair();
				}
			}
		}
		if (((valueType2 == 3) && (valueType == 5)) && (length == 8))
		{
			if(oldPlayer.getCardList().Count > 0){
				actor.KillFourDeuce();
				oldPlayer.FailKillFourDeuce();
			}
		}
		
	}

	/// <summary>
	/// Returns an OfflineHandValueType code for a sorted hand, or null when the cards form no legal
	/// combination. This also sorts the list in place.
	/// </summary>
	public static OfflineEvalueResult getEvalueCard(List<OfflineCard> sortedCards)
	{
		if (sortedCards == null || sortedCards.Count < 1)
		{
			Debug.LogError("wtf??");
			return null;
		}
		sortedCards.Sort(new OfflineCardCompare());
		int length = sortedCards.Count;
		if (length == 1)
		{
			return new OfflineEvalueResult(0, sortedCards);
		}
		else if (length == 2)
		{
			OfflineCard card = sortedCards[0];
			OfflineCard card2 = sortedCards[1];
			if (card.getRank() == card2.getRank())
			{
				return new OfflineEvalueResult(1, sortedCards);
			}
		}
		else if (length == 3)
		{
			OfflineCard card3 = sortedCards[0];
			OfflineCard card4 = sortedCards[2];
			// Because the list is sorted, equal first and last ranks mean every card shares that
			// rank.
			if (card3.getRank() == card4.getRank())
			{
				return new OfflineEvalueResult(2, sortedCards);
			}
			List<OfflineCard> list = findStraight(sortedCards);
			
			if ((list != null) && (list.Count == length))
			{
				return new OfflineEvalueResult(4, sortedCards);
			}
		}
		else if (length == 4)
		{
			OfflineCard card5 = sortedCards[0];
			OfflineCard card6 = sortedCards[3];
			if (card5.getRank() == card6.getRank())
			{
				return new OfflineEvalueResult(3, sortedCards);
			}
			List<OfflineCard> list2 = findStraight(sortedCards);
			if ((list2 != null) && (list2.Count == length))
			{
				return new OfflineEvalueResult(4, sortedCards);
			}
		}
		else
		{
			List<OfflineCard> list3 = findStraight(sortedCards);
			if ((list3 != null) && (list3.Count == length))
			{
				// A 12-card straight is graded as type 6 rather than 4.
				return new OfflineEvalueResult(((length == 12)) ? 6 : 4, sortedCards);
			}
			// Lists of 5 cards are checked against the run-of-pairs shape; only an exact match (6,
			// 8, ... cards) passes the Count == length test.
			list3 = findStraightTwoPair(sortedCards);
			if ((list3 != null) && (list3.Count == length))
			{
				return new OfflineEvalueResult(5, sortedCards);
			}
		}
		return null;
	}

	/// <summary>
	/// Greedily builds an ascending run of consecutive ranks from each start card, skipping
	/// duplicates and never including rank 12. Returns the first run of at least 3 cards, or null.
	/// </summary>
	private static List<OfflineCard> findStraight(List<OfflineCard> sortedCards)
	{
		int num = sortedCards.Count;
		
		if (num < 3)
		{
			return null;
		}
		
		List<OfflineCard> list = new List<OfflineCard>();
		for (int i = 0; i < num; i++)
		{
			
			
			list.Add(sortedCards[i]);
			int rank = sortedCards[i].getRank();
			for (int j = i + 1; j < num; j++)
			{
				
				
				OfflineCard newRandomCard = sortedCards[j];
				// Rank 12 can never extend a straight.
				if ((newRandomCard.getRank() != 12) && (newRandomCard.getRank() == (rank + 1)))
				{
					
					list.Add(newRandomCard);
					rank = newRandomCard.getRank();
				}
			}
			if (list.Count >= 3)
			{
				return list;
			}
			else
			{
				list.Clear();
			}
		}
		return null;
	}

	/// <summary>
	/// Finds the first run of consecutive ranks in which each rank has at least two cards, and
	/// requires more than two such pairs. The returned list takes exactly two cards per rank.
	/// Returns null if no run qualifies.
	/// </summary>
	private static List<OfflineCard> findStraightTwoPair(List<OfflineCard> sortedCards)
	{
		int indexStop = 0;
		int numPair;
		int currentRankInStaight;
		// The Count - 5 bound means a start position needs at least six cards from it to the end.
		for (int i = 0; i < (sortedCards.Count) - 5; i++)
		{
			// Skips start positions already covered by the previous scan.
			if(i<indexStop)continue;
			
			numPair = 0;
			int remainC = 0;
			currentRankInStaight = sortedCards[i].getRank();
			for (int j = i; j < sortedCards.Count; j++)
			{
				indexStop = j;
				OfflineCard newRandomCard = sortedCards[j];
				if (currentRankInStaight == newRandomCard.getRank())
				{
					remainC++;
					if (remainC == 2)
					{
						numPair++;
					}
				}
				else
				{
					if (remainC < 2)
					{
						break;
						
					}
					 else
					{
						remainC = 0;
						if (newRandomCard.getRank() != 12 && (newRandomCard.getRank() - currentRankInStaight == 1))
						{
							remainC++;
							currentRankInStaight = newRandomCard.getRank();
						}
						else
						{
							break;
						}
					}
					
				}
			}
			
			// Second pass: collects two cards of each rank in the run. With numPair = 3, the ranks
			// 4,4,5,5,6,6 give six cards.
			if (numPair > 2)
			{
				List<OfflineCard> found = new List<OfflineCard>();
				remainC = 0;
				int remainCInStraight = 0;
				currentRankInStaight = sortedCards[i].getRank();
				for (int j = i; j < sortedCards.Count; j++)
				{
					OfflineCard newRandomCard = sortedCards[j];
					if (currentRankInStaight == newRandomCard.getRank())
					{
						remainC++;
						if (remainC < 3)
						{
							found.Add(newRandomCard);
							remainCInStraight++;
						}
					}
					else
					{
						if (remainC < 2)
						{
							break;
						}
						else
						{
							remainC = 0;
							if (newRandomCard.getRank() != 12 && newRandomCard.getRank() - currentRankInStaight == 1 && remainCInStraight < 2 * numPair)
							{
								remainC++;
								currentRankInStaight = newRandomCard.getRank();
								found.Add(newRandomCard);
								remainCInStraight++;
							}
							else
							{
								break;
							}
						}
					}
				}// end for j
			
				return found;
			}//end if pair>2
			
		}//end for i
		return null;
	}//end func findStraightTwoPair


	/// <summary>
	/// Detects an instant-win hand: five consecutive pairs, a 12-card straight, six pairs, or four
	/// of a kind in rank 0 or rank 12. Returns null otherwise. This sorts the list in place.
	/// </summary>
	public static List<OfflineCard> checkForWinST(List<OfflineCard> sortedCards){
		sortedCards.Sort(new OfflineCardCompare());
		List<OfflineCard> found = findStraightTwoPair (sortedCards);//5 doi thong
		if(found !=null && found.Count >= 10){
			Debug.Log("check win: 5 doi thong | 5 straightTwoPair");
			return found;
		}
		found = findStraight (sortedCards);//12 sanh rong
		if (found != null && found.Count >= 12) {
			Debug.Log ("check win: sanh rong - 3 -> A");
			return found;
		}
		List<OfflineCard> sixPairs = findSixTwoPair (sortedCards);
		if(sixPairs.Count==12){
			Debug.Log("check win: 6 doi");
			return sixPairs;
		}
		found = findFourOfKind (sortedCards);
		if (found.Count == 4) {
			if(found[0].getRank() == 12 || found[0].getRank() == 0){
				Debug.Log ("check win: Tứ quý 3 va tu quy 2");
				return found;
			}
		}
		return null;
	}


	private static List<OfflineCard> findFourOfKind(List<OfflineCard> sortedCards){
		List<OfflineCard> found = new List<OfflineCard>();
		int length = sortedCards.Count;
		if (length < 4) {
			return found;
		}
		OfflineCard first, fourth;
		for (int i = 0; i < length-3; i++) {
			first = sortedCards [i];
			fourth = sortedCards [i + 3];
			if (fourth.getRank () == first.getRank () && (first.getRank () == 0 || first.getRank () == 12)) {
				found.Add (first);
				found.Add (fourth);
				found.Add (sortedCards[i + 2]);
				found.Add (sortedCards[i + 1]);
				return found;
			}
		}
		return found;
	}//end func findFourOfKind

	/// <summary>
	/// Counts pairs of equal rank, so three or four of a kind each add one pair or two. The
	/// collected cards total twice the number of pairs.
	/// </summary>
	private static List<OfflineCard> findSixTwoPair(List<OfflineCard> sortedCards){
		List<OfflineCard> found = new List<OfflineCard>();
		int length = sortedCards.Count;
		if (length == 0) {
			return found;
		}
		int pair = 0, remain = 1;
		OfflineCard oneCard = sortedCards [0];
		int rank = oneCard.getRank ();
		List<OfflineCard> list = new List<OfflineCard> { oneCard };
		for (int i = 1; i < length; i++) {
			oneCard = sortedCards [i];
			if (oneCard.getRank () == rank) {
				remain++;
				list.Add (oneCard);
				if (remain == 2) {
					pair++;
					remain = 0;
					found.AddRange(new List<OfflineCard>(list));
					list.Clear ();
				}
			} else {
				list.Clear();
				list.Add(oneCard);
				remain = 1;
				rank = oneCard.getRank ();
			}
		}
		return found;
	}// end func findSixTwoPair
}
