/*
 * Classifies a set of cards as a play type and decides whether one play may go on top of another.
 * getEvalueCard sorts the cards and tests them with findStraight and findStraightTwoPair;
 * checkValid uses that result to compare top cards or apply the special beats, and
 * playerKillOrFault reports the same special beats to both players. checkForWinST tests a whole
 * hand for several patterns. Most methods sort the list they are given in place, so callers see
 * their list reordered.
 */
using UnityEngine;
using System.Collections.Generic;
using SouthernPoker;
public class OfflineHandEvaluator
{
	public OfflineHandEvaluator ()
	{
	}

	/// <summary>
	/// Returns false for an empty list or cards that form no play, and true for any play when pot
	/// is null. Otherwise the play's highest card, last after sorting, is compared with the last
	/// simple card of pot.
	/// </summary>
	public static bool checkValid(List<OfflineCard> sortedCards,OfflineEvalueResult pot){
		if (sortedCards==null || sortedCards.Count < 1)
		{
			return false;
		}
		sortedCards.Sort(new OfflineCardCompare());
		
		OfflineEvalueResult play = OfflineHandEvaluator.getEvalueCard(sortedCards);
		if (play == null)
		{
			return false;
		}
		if (pot == null)
		{
			return true;
		}
		int playType = play.getHandValueType();
		int potType = pot.getHandValueType();
		int length = sortedCards.Count;
		int potLength = pot.getSimpleCards().Length;
		OfflineCard playTop = sortedCards[length - 1];
		OfflineSimpleCard potTop = pot.getSimpleCards()[potLength - 1];
		// Same type and same card count: a higher rank wins, and on equal rank a higher suit wins.
		// A 3-card straight cannot beat a 4-card straight this way, because the lengths differ.
		if ((playType == potType) && (length == potLength))
		{
			if ((playTop.getRank() > potTop.getRank()) || ((playTop.getRank() == potTop.getRank()) && (playTop.getSuit() > potTop.getSuit())))
			{
				return true;
			}
		}
		if (((potType == OfflineHandValueType.HIGH_CARD) && (playType == OfflineHandValueType.HIGH_CARD)) && ((playTop.getRank() == potTop.getRank()) && (playTop.getSuit() > potTop.getSuit())))
		{
			return true;
		}
		// The remaining checks are special beats: a single deuce falls to any run of pairs or four
		// of a kind; a pair of deuces falls to a run of four pairs (8 cards) or four of a kind; a
		// run of three pairs (6 cards) falls to four of a kind or a run of four pairs; four of a
		// kind falls to a run of four pairs.
		if ((potType == OfflineHandValueType.HIGH_CARD) && (potTop.getRank() == OfflineBaseCard.DEUCE))
		{
			if ((playType == OfflineHandValueType.STRAIGHT_TWO_PAIR) || (playType == OfflineHandValueType.FOUR_OF_A_KIND))
			{
				return true;
			}
		}
		if ((potType == OfflineHandValueType.ONE_PAIR) && (potTop.getRank() == OfflineBaseCard.DEUCE))
		{
			if (((playType == OfflineHandValueType.STRAIGHT_TWO_PAIR) && (length == 8)) || (playType == OfflineHandValueType.FOUR_OF_A_KIND))
			{
				return true;
			}
		}
		if ((potType == OfflineHandValueType.STRAIGHT_TWO_PAIR) && (potLength == 6))
		{
			if ((playType == OfflineHandValueType.FOUR_OF_A_KIND) || ((playType == OfflineHandValueType.STRAIGHT_TWO_PAIR) && (length == 8)))
			{
				return true;
			}
		}
		if (((potType == OfflineHandValueType.FOUR_OF_A_KIND) && (playType == OfflineHandValueType.STRAIGHT_TWO_PAIR)) && (length == 8))
		{
			return true;
		}
		return false;
	}

	
	/// <summary>
	/// pot is the play being beaten and play is the beating play. The conditions mirror the special
	/// cases in checkValid and must be kept in step with them.
	/// </summary>
	public static void playerKillOrFault(OfflineEvalueResult pot,OfflineEvalueResult play,OfflinePlayer actor,OfflinePlayer oldPlayer){
		if ((pot == null) || (play == null))
		{
			return;
		}
		// Only types and card counts are checked here, not ranks. The four branches test different
		// pot types, so at most one pair of calls is made.
		int playType = play.getHandValueType();
		int potType = pot.getHandValueType();//cai bi dan
		int length = play.getSimpleCards().Length;
		int potLength = pot.getSimpleCards().Length;
		OfflineSimpleCard potTop = pot.getSimpleCards()[potLength - 1];
		if ((potType == OfflineHandValueType.HIGH_CARD) && (potTop.getRank() == OfflineBaseCard.DEUCE))
		{
			if ((playType == OfflineHandValueType.STRAIGHT_TWO_PAIR) || (playType == OfflineHandValueType.FOUR_OF_A_KIND))
			{
				// No calls are made when the beaten player has no cards left.
				if(oldPlayer.getCardList().Count > 0){
					actor.KillDeuce();
					oldPlayer.FailKillDeuce();
				}
			}
		}
		if ((potType == OfflineHandValueType.ONE_PAIR) && (potTop.getRank() == OfflineBaseCard.DEUCE))
		{
			if (((playType == OfflineHandValueType.STRAIGHT_TWO_PAIR) && (length == 8)) || (playType == OfflineHandValueType.FOUR_OF_A_KIND))
			{
				if(oldPlayer.getCardList().Count > 0){
					actor.KillPairDeuce();
					oldPlayer.FailKillPairDeuce();
				}
			}
		}
		if ((potType == OfflineHandValueType.STRAIGHT_TWO_PAIR) && (potLength == 6))
		{
			if ((playType == OfflineHandValueType.FOUR_OF_A_KIND) || ((playType == OfflineHandValueType.STRAIGHT_TWO_PAIR) && (length == 8)))
			{
				if(oldPlayer.getCardList().Count > 0){
					actor.KillStraightPair();
					oldPlayer.FailKillStraightPair();
				}
			}
		}
		if (((potType == OfflineHandValueType.FOUR_OF_A_KIND) && (playType == OfflineHandValueType.STRAIGHT_TWO_PAIR)) && (length == 8))
		{
			if(oldPlayer.getCardList().Count > 0){
				actor.KillFourDeuce();
				oldPlayer.FailKillFourDeuce();
			}
		}
		
	}

	/// <summary>
	/// Classifies by card count: one card is a single, and two cards of equal rank are a pair.
	/// Three or four cards of one rank are a set, and three or more cards are a straight only when
	/// findStraight's run uses every card. From five cards up, a full run of exactly 12 is tagged
	/// ROYAL_FLUSH and a full run of pairs STRAIGHT_TWO_PAIR. Anything else, such as two different
	/// ranks, gives null.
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
			return new OfflineEvalueResult(OfflineHandValueType.HIGH_CARD, sortedCards);
		}
		else if (length == 2)
		{
			OfflineCard first = sortedCards[0];
			OfflineCard second = sortedCards[1];
			if (first.getRank() == second.getRank())
			{
				return new OfflineEvalueResult(OfflineHandValueType.ONE_PAIR, sortedCards);
			}
		}
		else if (length == 3)
		{
			OfflineCard first = sortedCards[0];
			OfflineCard last = sortedCards[2];
			// The list is sorted by rank, so equal first and last ranks mean every card shares
			// that rank.
			if (first.getRank() == last.getRank())
			{
				return new OfflineEvalueResult(OfflineHandValueType.THREE_OF_A_KIND, sortedCards);
			}
			List<OfflineCard> straight = findStraight(sortedCards);
			
			if ((straight != null) && (straight.Count == length))
			{
				return new OfflineEvalueResult(OfflineHandValueType.STRAIGHT, sortedCards);
			}
		}
		else if (length == 4)
		{
			OfflineCard first = sortedCards[0];
			OfflineCard last = sortedCards[3];
			if (first.getRank() == last.getRank())
			{
				return new OfflineEvalueResult(OfflineHandValueType.FOUR_OF_A_KIND, sortedCards);
			}
			List<OfflineCard> straight = findStraight(sortedCards);
			if ((straight != null) && (straight.Count == length))
			{
				return new OfflineEvalueResult(OfflineHandValueType.STRAIGHT, sortedCards);
			}
		}
		else
		{
			List<OfflineCard> run = findStraight(sortedCards);
			if ((run != null) && (run.Count == length))
			{
				return new OfflineEvalueResult(length == 12 ? OfflineHandValueType.ROYAL_FLUSH : OfflineHandValueType.STRAIGHT, sortedCards);
			}
			run = findStraightTwoPair(sortedCards);
			if ((run != null) && (run.Count == length))
			{
				return new OfflineEvalueResult(OfflineHandValueType.STRAIGHT_TWO_PAIR, sortedCards);
			}
		}
		return null;
	}

	/// <summary>
	/// Greedy: from each start card it takes the first card of each next rank, skipping deuces
	/// after the start, and returns the first run of at least 3 cards, which may not cover the
	/// whole list. Ranks r, r, r+1, r+2 give a 3-card run from the first card, so the 4-card check
	/// in getEvalueCard fails.
	/// </summary>
	private static List<OfflineCard> findStraight(List<OfflineCard> sortedCards)
	{
		int cardCount = sortedCards.Count;
		
		if (cardCount < 3)
		{
			return null;
		}
		
		List<OfflineCard> run = new List<OfflineCard>();
		for (int i = 0; i < cardCount; i++)
		{
			
			
			run.Add(sortedCards[i]);
			int rank = sortedCards[i].getRank();
			for (int j = i + 1; j < cardCount; j++)
			{
				
				
				OfflineCard card = sortedCards[j];
				if ((card.getRank() != OfflineBaseCard.DEUCE) && (card.getRank() == (rank + 1)))
				{
					
					run.Add(card);
					rank = card.getRank();
				}
			}
			if (run.Count >= 3)
			{
				return run;
			}
			else
			{
				run.Clear();
			}
		}
		return null;
	}

	/// <summary>
	/// Finds a run of pairs on consecutive ranks. A first pass from start i counts ranks that reach
	/// two cards, and moves on only while the current rank has at least two cards and the next card
	/// is one rank higher and not a deuce. Ranks r,r,r+1,r+1,r+2,r+2 give all six cards;
	/// r,r,r,r+1,r+1,r+2,r+2 give six of seven, so getEvalueCard rejects them.
	/// </summary>
	private static List<OfflineCard> findStraightTwoPair(List<OfflineCard> sortedCards)
	{
		int indexStop = 0;
		int numPair;
		int currentRankInStaight;
		// This bound makes lists of fewer than 6 cards return null.
		for (int i = 0; i < (sortedCards.Count) - 5; i++)
		{
			// Starts inside a stretch already scanned are skipped; the next scan begins at the
			// card where the last one stopped.
			if(i<indexStop)continue;
			
			numPair = 0;
			int rankCount = 0;
			currentRankInStaight = sortedCards[i].getRank();
			for (int j = i; j < sortedCards.Count; j++)
			{
				indexStop = j;
				OfflineCard card = sortedCards[j];
				if (currentRankInStaight == card.getRank())
				{
					rankCount++;
					if (rankCount == 2)
					{
						numPair++;
					}
				}
				else
				{
					if (rankCount < 2)
					{
						break;
						
					}
					 else
					{
						rankCount = 0;
						if (card.getRank() != OfflineBaseCard.DEUCE && (card.getRank() - currentRankInStaight == 1))
						{
							rankCount++;
							currentRankInStaight = card.getRank();
						}
						else
						{
							break;
						}
					}
					
				}
			}
			
			// With three or more pairs, a second pass takes at most two cards per rank and returns
			// the first such run; otherwise later starts are tried.
			if (numPair > 2)
			{
				List<OfflineCard> found = new List<OfflineCard>();
				rankCount = 0;
				int takenCount = 0;
				currentRankInStaight = sortedCards[i].getRank();
				for (int j = i; j < sortedCards.Count; j++)
				{
					OfflineCard card = sortedCards[j];
					if (currentRankInStaight == card.getRank())
					{
						rankCount++;
						if (rankCount < 3)
						{
							found.Add(card);
							takenCount++;
						}
					}
					else
					{
						if (rankCount < 2)
						{
							break;
						}
						else
						{
							rankCount = 0;
							// takenCount < 2 * numPair ends the run at the number of pairs counted
							// in the first pass.
							if (card.getRank() != OfflineBaseCard.DEUCE && card.getRank() - currentRankInStaight == 1 && takenCount < 2 * numPair)
							{
								rankCount++;
								currentRankInStaight = card.getRank();
								found.Add(card);
								takenCount++;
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
	/// Checks these patterns in order and returns the first match, or null: at least five
	/// consecutive pairs, a straight of 12 or more, twelve paired cards, then four threes or four
	/// deuces. findStraightTwoPair and findStraight each return only their first qualifying run, so
	/// a longer run later in the hand is not seen.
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
			if(found[0].getRank() == OfflineBaseCard.DEUCE || found[0].getRank() == OfflineBaseCard.THREE){
				Debug.Log ("check win: Tứ quý 3 va tu quy 2");
				return found;
			}
		}
		return null;
	}


	/// <summary>
	/// Slides a 4-card window over the sorted list; equal ranks at both ends mean four cards of one
	/// rank. Only threes and deuces are accepted, and an empty list, never null, is returned when
	/// none match.
	/// </summary>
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
			if (fourth.getRank () == first.getRank () && (first.getRank () == OfflineBaseCard.THREE || first.getRank () == OfflineBaseCard.DEUCE)) {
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
	/// Collects paired cards of any ranks, not only consecutive ones. Every two cards of a rank
	/// make a pair, so four of a rank give two pairs, and three give one with the third card
	/// dropped. A result of 12 cards means six pairs.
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
