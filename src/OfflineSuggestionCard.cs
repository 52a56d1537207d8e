/*
 * Suggests a play from a hand that contains the card the player selected and beats the current
 * pot. getCardList sorts the hand in place, reads the pot's type and top card, and picks among
 * getOnOfKind, findStraight and findStraightTwoPair, falling back to the same special beats the
 * evaluator allows. Each search returns an empty list when nothing fits. The last methods are
 * plain searches of a card list by rank and suit.
 */
using UnityEngine;
using System.Collections.Generic;
using SouthernPoker;
public class OfflineSuggestionCard
{
	public OfflineSuggestionCard ()
	{
	}

	public static List<OfflineCard> getCardList(List<OfflineCard> sortedCards,OfflineCard cardSelected,OfflineEvalueResult evalueResult)
	{
		List<OfflineCard> list = new List<OfflineCard> ();
		if (sortedCards.Count < 1) {
			return list;
		}
		sortedCards.Sort (new OfflineCardCompare ());
		// evalueResult must not be null; the targets are the rank and suit of its last simple
		// card.
		int handValueType = evalueResult.getHandValueType ();
		OfflineSimpleCard card = evalueResult.getSimpleCards () [evalueResult.getSimpleCards ().Length - 1];
		int rank = card.getRank (); 
		int suit = card.getSuit ();
		// A single card other than a deuce gets no suggestion; a single deuce gets a run of three
		// pairs first, then four of a kind.
		if (handValueType == OfflineHandValueType.HIGH_CARD) {
			if (rank == OfflineBaseCard.DEUCE) {
				list = findStraightTwoPair (sortedCards, cardSelected, -1, -1, 3);
				
				if (list.Count == 0) {
					// With -1 as rank and suit target, any rank above -1 passes the comparison in
					// getOnOfKind.
					list = OfflineSuggestionCard.getOnOfKind (sortedCards, cardSelected, -1, -1, 4);
				}
			}
		} else if (handValueType == OfflineHandValueType.ONE_PAIR) {
			list = OfflineSuggestionCard.getOnOfKind (sortedCards, cardSelected, rank, suit, 2);
			
			
			if (list.Count == 0 && rank == OfflineBaseCard.DEUCE) {
				list = findStraightTwoPair (sortedCards, cardSelected, -1, -1, 4);
				if (list.Count == 0) {
					list = OfflineSuggestionCard.getOnOfKind (sortedCards, cardSelected, -1, -1, 4);
				}
			}
		} else if (handValueType == OfflineHandValueType.THREE_OF_A_KIND) {
			list = OfflineSuggestionCard.getOnOfKind (sortedCards, cardSelected, rank, suit, 3);
		} else if (handValueType == OfflineHandValueType.FOUR_OF_A_KIND) {
			list = OfflineSuggestionCard.getOnOfKind (sortedCards, cardSelected, rank, suit, 4);
			if (list.Count == 0) {
				list = findStraightTwoPair (sortedCards, cardSelected, -1, -1, 4);
			}
		} else if (handValueType == OfflineHandValueType.STRAIGHT) {
			list = OfflineSuggestionCard.findStraight (sortedCards, cardSelected, evalueResult.getSimpleCards ());
			
			
		} else if (handValueType == OfflineHandValueType.STRAIGHT_TWO_PAIR) {
			list = OfflineSuggestionCard.findStraightTwoPair (sortedCards, cardSelected, rank, suit, evalueResult.getSimpleCards().Length / 2);
			// Only a run of three pairs falls back to four of a kind; longer runs do not.
			if (list.Count == 0 && evalueResult.getSimpleCards().Length / 2 == 3) {
				list = OfflineSuggestionCard.getOnOfKind (sortedCards, cardSelected, -1, -1, 4);
			}
		}
		return list;
	}

	/// <summary>
	/// Looks for totalPair consecutive pairs that contain cardSelected and whose last card beats
	/// the target. A pair found at position i starts a forward scan that takes the first two cards
	/// of each next rank, excluding deuces. For ranks r,r,r+1,r+1,r+2,r+2 and totalPair 3, the pair
	/// at r starts the scan, which adds r+1 and r+2 and then compares the second r+2 card with the
	/// target. Returns a new empty list, never null, when nothing fits.
	/// </summary>
	public static List<OfflineCard> findStraightTwoPair(List<OfflineCard> sortedCards,OfflineCard cardSelected,int rankTarget,int suitTarget,int totalPair)
	{
		List<OfflineCard> list = new List<OfflineCard> ();
		int cardCount = sortedCards.Count;
		if (cardCount < 6) {
			return list;
		}
		int targetCount = totalPair * 2;
		OfflineCard card = sortedCards[0];
		int rank = card.getRank ();
		list.Add (card);
		
		for (int i = 1; i < cardCount; i++) {
			card = sortedCards[i];
			
			if(card.getRank()==rank && card.getRank() != OfflineBaseCard.DEUCE){
				list.Add(card);
			}else{
				list.Clear();
				list.Add(card);
				rank = card.getRank();
				continue;
			}
			if(list.Count == 2){
				rank++;
				List<OfflineCard> pair = new List<OfflineCard>();
				for(int j=i+1;j<cardCount;j++){
					card = sortedCards[j];
					
					if(card.getRank()!=rank || card.getRank() == OfflineBaseCard.DEUCE){
						continue;
					}
					pair.Add(card);
					if(pair.Count==2){
						
						rank++;
						list.AddRange(pair);
						pair.Clear();
					}
					if(list.Count == targetCount){
						if (card.getRank() > rankTarget || (card.getRank() == rankTarget && card.getSuit() > suitTarget))
						{
							if(list.Contains(cardSelected)){
								return list;
							}else{
								list.Clear();
								break;
							}
						}else{
							list.Clear();
							break;
						}
					}
				}
			}
			list.Clear();
		}
		return new List<OfflineCard> ();
	}

	/// <summary>
	/// Looks for a straight as long as the pot's, starting at or above the pot's lowest rank, that
	/// contains cardSelected and ends above the pot's top card. With a pot of r, r+1, r+2 and a
	/// hand of r, r+1, r+2, r+3, the start at r ends on r+2 and can win only on suit; if it does
	/// not, the start at r+1 reaches r+3 and beats it.
	/// </summary>
	protected static List<OfflineCard> findStraight(List<OfflineCard> sortedCards,OfflineCard cardSelected,OfflineSimpleCard[] simpleCards)
	{
		int totalCard = simpleCards.Length;
		int minRank = simpleCards [0].getRank ();
		
		int topRank = simpleCards [totalCard - 1].getRank ();
		int topSuit = simpleCards [totalCard - 1].getSuit ();
		
		int length = sortedCards.Count;
		if (length < totalCard) {
			
			return new List<OfflineCard> ();
		}
		int rankCurent;
		OfflineCard card;
		List<OfflineCard> list = new List<OfflineCard> ();
		for (int i = 0; i < length; i++) {
			
			
			list.Add (sortedCards [i]);
			rankCurent = sortedCards [i].getRank ();
			if (rankCurent < minRank) {
				list.Clear ();
				continue;
			}
			for (int j = i + 1; j < length; j++) {
				// Only the exact pot length is compared, so the scan stops once the run has grown
				// past it.
				if (list.Count > totalCard) {
					break;
				}
				card = sortedCards [j];
				
				if ((card.getRank () != OfflineBaseCard.DEUCE) && (card.getRank () == (rankCurent + 1))) {
					list.Add (card);
					rankCurent = card.getRank ();
				} else if (card.getRank () == rankCurent) {
					// A repeated rank is skipped; the first card of each rank stays in the run.
					continue;
				} else {
					// Any gap ends this start position.
					list.Clear ();
					break;
				}
				if (list.Count == totalCard) {
					if (card.getRank () > topRank || (card.getRank () == topRank && card.getSuit () > topSuit)) {
						if (list.Contains (cardSelected)) {
							return list;
						} else {
							Debug.Log ("ko chua card selected");
							// A beating run without the selected card ends this start; later
							// starts are still tried.
							break;
						}
					}
				}
			}
			list.Clear ();
		}
		return new List<OfflineCard> ();
	}
	
	/// <summary>
	/// Finds totalOfKind cards of one rank that include cardSelected and beat the target. The
	/// comparison runs on the second and later cards of each rank; the card that begins a run is
	/// added without it. For a pair over rank r+1, with r, r, r+2, r+2 and the second r+2 selected,
	/// the r cards fail and restart the run, and the two r+2 cards are returned.
	/// </summary>
	public static List<OfflineCard> getOnOfKind(List<OfflineCard> sortedCards,OfflineCard cardSelected,int rankTarget,int suitTarget,int totalOfKind)
	{
		List<OfflineCard> list = new List<OfflineCard> ();
		int length = sortedCards.Count;
		if(length< totalOfKind){
			return list;
		}
		OfflineCard card = sortedCards[0];
		
		int rank = card.getRank ();
		list.Add (card);
		for (int i = 1; i < length; i++) {
			card = sortedCards[i];
			
			if (card.getRank() == (rank)) {
				if (rank > rankTarget || (rank == rankTarget && card.getSuit() > suitTarget)) {
					list.Add (card);
					if(list.Count==totalOfKind){
						if(list.Contains(cardSelected)){
							return list;
						}else{
							// The restart keeps the last card, so with three of a rank and the
							// third selected, the second and third still form the pair.
							list.Clear ();
							list.Add (card);
							rank = card.getRank ();
						}
						
					}
					continue;
				}
			}
			
			list.Clear();
			list.Add (card);
			rank = card.getRank ();
		}
		return new List<OfflineCard> ();
	}
	
	/// <summary>
	/// Returns the first three of spades in list order, or null.
	/// </summary>
	public static OfflineCard getThreeSpade(List<OfflineCard> list){
		foreach (OfflineCard c in list) {
			if(c.getRank() == OfflineBaseCard.THREE && c.getSuit() == OfflineBaseCard.SPADES){
				return c;
			}
		}
		return null;
	}
	/// <summary>
	/// A null list gives false.
	/// </summary>
	public static bool hasCard(List<OfflineCard> list, int rank){
		if(list == null){
			return false;
		}
		foreach (OfflineCard c in list) {
			if(c.getRank() == rank){
				return true;
			}
		}
		return false;
	}
	public static bool hasCard(List<OfflineCard> list, int rank, int suit){
		if(list == null){
			return false;
		}
		foreach (OfflineCard c in list) {
			if(c.getRank() == rank && c.getSuit() == suit){
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Same search as hasCard(list, rank), but without the null check.
	/// </summary>
	public static bool hasCardRank(List<OfflineCard> list, int rank){
		foreach (OfflineCard c in list) {
			if(c.getRank() == rank){
				return true;
			}
		}
		return false;
	}
}
