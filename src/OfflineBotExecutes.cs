/*
 * Chooses which cards a bot plays. getCards raises aggression when the previous player is close to
 * finishing or a single deuce is on the table. It may first ask FakeBotExecutes.randomHighCard to
 * rig the hands. Otherwise getCardList sorts a copy of the hand and dispatches on the table hand
 * type to an execute method, or to randomHighCard when the bot leads. The execute methods look for
 * combinations that beat the table cards and record a beaten special combination through paired
 * Kill/FailKill calls on both players. Many of these methods remove cards from the list they
 * receive while searching.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Beebyte.Obfuscator;
using SouthernPoker;

[Skip]
public class OfflineBotExecutes : OfflineBotUtils
{
	public OfflineBotExecutes(){}

	/// <summary>
	/// sortedCards is the bot's hand and is changed by the check below; evalueResult is the table
	/// combination, null when the bot leads; oldPlayer is the player who made it.
	/// </summary>
	public static List<OfflineCard> getCards (string botname, List<OfflineCard> sortedCards, OfflineEvalueResult evalueResult, int aggression, OfflinePlayer oldPlayer, OfflinePlayer actor)
	{
		int handCount = sortedCards.Count;
		// mustWin holds when the previous player has 3 or fewer cards left.
		bool mustWin = oldPlayer != null ? oldPlayer.getCardList().Count < 4 : false;
		if (mustWin && evalueResult != null) {
			// 151 clears every aggression threshold used in this class: above 100 in
			// executePairCard and highCardExecute, and 150 or more in randomHighCard and
			// highCardExecute.
			aggression = 151;
		}
		if (evalueResult != null && evalueResult.getHandValueType () == OfflineHandValueType.HIGH_CARD && evalueResult.getSimpleCards () [0].getRank () == OfflineBaseCard.DEUCE) {
			aggression = 151;
		}
		if (evalueResult == null) {
			bool useFakeCard = OfflineTable.getInstance ().isValidFake ();
			// Rigging on a lead is tried only with 2 to 5 cards in hand; an empty result means
			// nothing was switched, and normal play continues.
			if (useFakeCard && handCount < 6 && handCount > 1) {
				List<OfflineCard> postBotCard = FakeBotExecutes.randomHighCard (new List<OfflineCard>(sortedCards), false, actor);
				if (postBotCard.Count > 0)
					return postBotCard;
			}
		} else if (oldPlayer != null) {
			//try hacking when he is about to win
			bool useFakeCard = OfflineTable.getInstance ().isValidFake ();
			// A forced four of a kind is attempted only when the bot holds at least 4 cards and
			// the previous player 2 or fewer.
			if (useFakeCard && handCount >= 4 && oldPlayer.getCardList ().Count <= 2) {
				int handType = evalueResult.getHandValueType ();
				int rank = evalueResult.getSimpleCards () [0].getRank ();
				// && binds tighter than ||, so this reads: a single deuce, or a pair of deuces, or
				// any STRAIGHT_TWO_PAIR.
				if (handType == OfflineHandValueType.HIGH_CARD && rank == OfflineBaseCard.DEUCE
				    || handType == OfflineHandValueType.ONE_PAIR && rank == OfflineBaseCard.DEUCE
				    || handType == OfflineHandValueType.STRAIGHT_TWO_PAIR) {
					Debug.Log ("Bat buoc tim tu quy");
					List<OfflineCard> postBotCard = FakeBotExecutes.randomHighCard (new List<OfflineCard>(sortedCards), true, actor);
					if (postBotCard.Count > 0)
						return postBotCard;
				}
			}

		}
		// getCardList sorts and trims its own copy, leaving sortedCards whole for the check below.
		List<OfflineCard> outPut = getCardList (new List<OfflineCard>(sortedCards), evalueResult, aggression, oldPlayer, actor);
		//try to check if the post got all cards
		if (outPut.Count > 0 && handCount - outPut.Count <= 4 && handCount - outPut.Count > 0) {
			foreach (OfflineCard crd in outPut) {
				sortedCards.Remove (crd);
			}
			bool onlyTwo = true;
			foreach (OfflineCard crd in sortedCards) {
				if (crd.getRank () != OfflineBaseCard.DEUCE) {
					onlyTwo = false;
					break;
				}
			}
			if (onlyTwo) {
				if (outPut == null || outPut.Count == 0) {
					Debug.Log ("---------------------phai danh 2 thoi -------------- "+ (evalueResult == null));
					if (evalueResult == null) {
						return sortedCards;
					}
					int hand = evalueResult.getHandValueType ();
					if (hand == OfflineHandValueType.HIGH_CARD) {
						return highCardExecute (sortedCards, evalueResult.getSimpleCards (), aggression, oldPlayer, actor);
					}
					if (hand == OfflineHandValueType.ONE_PAIR) {
						return onePairExecute (sortedCards, evalueResult.getSimpleCards(), aggression, oldPlayer, actor);
					}
					if (hand == OfflineHandValueType.THREE_OF_A_KIND) {
						return oneThreeOfKindExecute (sortedCards, evalueResult.getSimpleCards(), aggression);
					}
					if (hand == OfflineHandValueType.FOUR_OF_A_KIND) {
						return fourOfKindExecute (sortedCards, evalueResult.getSimpleCards(), aggression, oldPlayer, actor);
					}
				}
			}
		}
		return outPut;
	}


	public static List<OfflineCard> getCardList (List<OfflineCard> sortedCards, OfflineEvalueResult evalueResult, int aggression, OfflinePlayer oldPlayer, OfflinePlayer actor)
	{
		// An empty hand yields an empty list.
		if (sortedCards.Count < 1)
			return new List<OfflineCard> ();
		// Sorts in place, so every branch below receives the hand in OfflineCardCompare order.
		sortedCards.Sort (new OfflineCardCompare ());
		if (evalueResult == null) {
			// No table combination means the bot is leading.
			return randomHighCard (sortedCards, aggression);
		}
		int hand = evalueResult.getHandValueType ();
		OfflineSimpleCard [] simleCards = evalueResult.getSimpleCards ();
		if (hand == OfflineHandValueType.HIGH_CARD) {
			return highCardExecute (sortedCards, simleCards, aggression, oldPlayer, actor);
		}
		if (hand == OfflineHandValueType.ONE_PAIR) {
			return onePairExecute (sortedCards, simleCards, aggression, oldPlayer, actor);
		}
		if (hand == OfflineHandValueType.THREE_OF_A_KIND) {
			return oneThreeOfKindExecute (sortedCards, simleCards, aggression);
		}
		if (hand == OfflineHandValueType.FOUR_OF_A_KIND) {
			return fourOfKindExecute (sortedCards, simleCards, aggression, oldPlayer, actor);
		}
		if (hand == OfflineHandValueType.STRAIGHT) {
			return findStraight (sortedCards, simleCards, aggression);
		}
		if (hand == OfflineHandValueType.STRAIGHT_TWO_PAIR) {
			return straighTwoPairExecute (sortedCards, simleCards, aggression, actor, oldPlayer);	
		}
		// Table types without a branch get an empty list, the same result the methods here give
		// when they find no play.
		return new List<OfflineCard> ();
	}


	/// <summary>
	/// Picks a lead in a fixed order of preference: findStraightTwoPair with size 4, four of a
	/// kind, findStraightTwoPair with size 3, a straight, three of a kind, a pair, then a single
	/// card. -1 is passed for rank and suit because there is no table combination to beat.
	/// handCount keeps the size before any removal, so the short-hand tests count the whole hand.
	/// </summary>
	public static List<OfflineCard> randomHighCard (List<OfflineCard> sortedCards, int aggression)
	{
		int handCount = sortedCards.Count;
		List<OfflineCard> returnList = new List<OfflineCard>();
		if (handCount < 1)
			return returnList;
		OfflineCard firstCard = sortedCards[0];

		//find straight
		List<OfflineCard> straightList = findStraightTwoPair (sortedCards, -1, -1, 4, aggression);
		if (straightList.Count > 0) {
			return straightList;
		}
		//first, check for four of kind

		List<OfflineCard> fourOfKindList = getOnOfKind (sortedCards, -1, -1, 4, aggression);
		//if this is a potato round, allow 4tieu to be played
		if (aggression >= 150 || handCount < 6) {
			if (fourOfKindList.Count > 0) {
				return fourOfKindList;
			}
		}
		//remove all four, continue
		foreach (OfflineCard crd in fourOfKindList) {
			sortedCards.Remove (crd);
		}

		//second check for two pair
		List<OfflineCard> twoPairList = findStraightTwoPair (sortedCards, -1, -1, 3, aggression);
		if (twoPairList.Count > 0) {
			return twoPairList;
		}
		//third, check for straight
		List<List<OfflineCard>> straightLists = randomStraight (sortedCards);
		if (straightLists.Count > 0) {
			//check if we have too low straight to play, if so, break this loop
			if (sortedCards.Count > 10) {
				foreach (List<OfflineCard> straight in straightLists) {
					if (straight.Count > 0 && straight [0].getRank () < 6) {
						return straight;
					}
				}
				Debug.Log ("-------------------sanh cao hon 10");
				//do nothing and continue to play
			} else {
				return straightLists [0];
			}
		} else {
			Debug.Log ("-------------------chang co sanh nao ca");
		}
		//four, check for three of kind
		List<OfflineCard> threeOfKindList = getOnOfKind (sortedCards, -1, -1, 3, aggression);
		if (threeOfKindList.Count > 0) {
			// Three of a kind is led if getThreeSpade finds something in it, its rank is below 8,
			// or aggression is 150 or more; pairs use the same test with rank below 6.
			if (getThreeSpade (threeOfKindList) != null || threeOfKindList[0].getRank() < 8 || aggression >= 150) {
				return threeOfKindList;
			}
		}
		//five, check for one pair of kind
		List<OfflineCard> onePairList = getOnOfKind (sortedCards, -1, -1, 2, aggression);
		if (onePairList.Count > 0) {
			if (getThreeSpade (onePairList) != null || onePairList[0].getRank() < 6 || aggression >= 150) {
				return onePairList;
			}
		}
		// Short-hand fallbacks: a held three of a kind is led with fewer than 5 cards, a held pair
		// with fewer than 6.
		if (threeOfKindList.Count > 0 && handCount < 5)
			return threeOfKindList;
		if (fourOfKindList.Count > 0 && handCount < 6)
			return fourOfKindList;
		if (onePairList.Count > 0 && handCount < 6) {
			if (handCount <= 3) {
				return onePairList;
			}
			if (handCount <= 5) {
				bool has = false;
				foreach(OfflineCard crd in sortedCards) {
					if (crd.getRank() != onePairList[0].getRank() && crd.getRank() > 7) {
						has = true;
					}
				}
				return onePairList;
			}
		}
		// Otherwise the first remaining card is led; firstCard, read before any removal, covers a
		// list that is empty by now.
		if (sortedCards.Count > 0) {
			returnList.Clear ();
			returnList.Add (sortedCards [0]);
			return returnList;
		}
		returnList.Clear ();
		returnList.Add (firstCard);
		return returnList;
	}

	/// <summary>
	/// Answers a STRAIGHT_TWO_PAIR on the table, compared against its last simple card. An 8-card
	/// size-4 result wins; against a 6-card table combination any four of a kind also wins;
	/// otherwise a size-3 result is tried. oldPlayer must be non-null, and a win is recorded only
	/// while oldPlayer still holds cards.
	/// </summary>
	public static List<OfflineCard> straighTwoPairExecute (List<OfflineCard> sortedCards, OfflineSimpleCard [] simpleCards, int aggression, OfflinePlayer actor, OfflinePlayer oldPlayer)
	{
		int simleSize = simpleCards.Length;
		OfflineSimpleCard lastCard = simpleCards [simleSize - 1];
		List<OfflineCard> straightList = findStraightTwoPair (sortedCards, lastCard.getRank (), lastCard.getSuit (), 4, aggression);
		if (straightList.Count == 8) {
			if (oldPlayer.getCardList().Count > 0) {
				actor.KillStraightPair ();
				oldPlayer.FailKillStraightPair();
			}
			return straightList;
		}
		//two from straight two pair, try four from straight
		if (simleSize == 8) {
			// Against an 8-card table combination only the size-4 search counts, so its result is
			// returned even when empty.
			return straightList;
		}
		if (simleSize == 6) {
			List<OfflineCard> fourOfKind = getOnOfKind (sortedCards, -1, -1, 4, aggression);
			if (fourOfKind.Count > 0) {
				if (oldPlayer.getCardList().Count > 0) {
					actor.KillStraightPair ();
					oldPlayer.FailKillStraightPair();
				}
				return fourOfKind;
			}
		}
		//so, if i dont has this luck, try my luck at straigh
		List<OfflineCard> reStraightPair = findStraightTwoPair (sortedCards, lastCard.getRank (), lastCard.getSuit (), 3, aggression);
		if (reStraightPair.Count > 0) {
			
			if (oldPlayer.getCardList().Count > 0) {
				actor.KillStraightPair ();
				oldPlayer.FailKillStraightPair();
			}
			return reStraightPair;
		}
		return new List<OfflineCard> ();
	}
	/// <summary>
	/// An 8-card findStraightTwoPair result beating the last table card wins and is recorded;
	/// otherwise executePairCard looks for a higher four of a kind.
	/// </summary>
	public static List<OfflineCard> fourOfKindExecute (List<OfflineCard> sortedCards, OfflineSimpleCard [] simpleCards, int aggression, OfflinePlayer oldPlayer, OfflinePlayer actor)
	{
		OfflineSimpleCard lastCard = simpleCards [simpleCards.Length - 1];
		List<OfflineCard> straghTwoPair = findStraightTwoPair (sortedCards, lastCard.getRank (), lastCard.getSuit (), 4, aggression);
		if (straghTwoPair.Count == 8) {
			if (oldPlayer.getCardList().Count > 0) {
				actor.KillFourDeuce ();
				oldPlayer.FailKillFourDeuce();
			}
			return straghTwoPair;
		}
		return executePairCard (sortedCards, simpleCards [0].getRank (), simpleCards [0].getSuit (), 4, aggression);
	}
	public static List<OfflineCard> oneThreeOfKindExecute (List<OfflineCard> sortedCards, OfflineSimpleCard [] simpleCards, int aggression)
	{

		// Only a higher three of a kind answers three of a kind.
		return executePairCard (sortedCards, simpleCards[0].getRank (), simpleCards[0].getSuit (), 3, aggression);
	}
	/// <summary>
	/// A pair of deuces can be beaten by an 8-card findStraightTwoPair result or by any four of a
	/// kind, and both outcomes are recorded; any other pair, or no such answer, goes to the search
	/// for a higher pair.
	/// </summary>
	public static List<OfflineCard> onePairExecute (List<OfflineCard> sortedCards, OfflineSimpleCard [] simpleCards, int aggression, OfflinePlayer oldPlayer, OfflinePlayer actor)
	{
		if (simpleCards [0].getRank () == OfflineBaseCard.DEUCE) {
			OfflineSimpleCard lastCard = simpleCards [simpleCards.Length - 1];
			List<OfflineCard> straghTwoPair = findStraightTwoPair (sortedCards, lastCard.getRank (), lastCard.getSuit (), 4, aggression);
			if (straghTwoPair.Count == 8) {
				if (oldPlayer.getCardList().Count > 0) {
					actor.KillPairDeuce ();
					oldPlayer.FailKillPairDeuce();
				}
				return straghTwoPair;
			}
			List<OfflineCard> fourOfKind = getOnOfKind (sortedCards, -1, -1, 4, aggression);
			if (fourOfKind.Count > 0) {
				if (oldPlayer.getCardList().Count > 0) {
					actor.KillPairDeuce ();
					oldPlayer.FailKillPairDeuce();
				}
				return fourOfKind;
			}
		}
		return executePairCard (sortedCards, simpleCards [0].getRank (), simpleCards [0].getSuit (), 2, aggression);
	}

	/// <summary>
	/// Finds total cards of one rank that beat rank and suit, then decides whether to spend them.
	/// They are played at once when aggression is above 100 or the table rank is a deuce. A group
	/// ranked above 9 is otherwise played only if the remaining cards still evaluate to a hand,
	/// never if it is deuces, and else on a coin flip. Lower groups are played as found.
	/// </summary>
	public static List<OfflineCard> executePairCard (List<OfflineCard> sortedCards, int rank, int suit, int total, int aggression)
	{
		List<OfflineCard> possibleList = getOnOfKind (sortedCards, rank, suit, total, aggression);
		if (aggression > 100 || rank == OfflineBaseCard.DEUCE) {
			if (possibleList.Count > 0) {
				return possibleList;
			}
		}
		if (possibleList.Count > 0 && possibleList [0].getRank () > 9) {
			foreach (OfflineCard tmp in possibleList) {
				// These removals change the caller's list.
				sortedCards.Remove (tmp);
			}
			if (OfflineHandEvaluator.getEvalueCard (sortedCards) != null) {
				return possibleList;
			}
			if (possibleList[0].getRank () == OfflineBaseCard.DEUCE) {
				possibleList.Clear ();
				return possibleList;
				
			}
			if (UnityEngine.Random.value > 0.5f) {
				return possibleList;
			}
			possibleList.Clear ();
		}
		return possibleList;
	}

	/// <summary>
	/// Answers a single table card. A held deuce is played alone when it beats the table card and
	/// the bot holds 2 cards or its other cards evaluate to ONE_PAIR or above. With a deuce on the
	/// table, four of a kind or a size-3 findStraightTwoPair result is played and recorded.
	/// Otherwise the bot looks for a higher single, preferring one that breaks no combination.
	/// </summary>
	public static List<OfflineCard> highCardExecute (List<OfflineCard> sortedCards, OfflineSimpleCard [] simpleCards, int aggression, OfflinePlayer oldPlayer, OfflinePlayer actor)
	{
		int handCount = sortedCards.Count;
		bool deuceOnTable = simpleCards [0].getRank () == OfflineBaseCard.DEUCE;
		bool fullAllin = aggression >= 150 && deuceOnTable == true;
		if (fullAllin == true) {
			getHighCard (sortedCards, simpleCards [0].getRank (), simpleCards [0].getSuit (), aggression);
		}
		//check for deuce
		OfflineCard deuceCard = null;
		List<OfflineCard> otherCards = new List<OfflineCard> ();
		// With several deuces, deuceCard ends as the last one in list order.
		foreach (OfflineCard crd in sortedCards) {
			if (crd.getRank () == OfflineBaseCard.DEUCE) {
				deuceCard = crd;
			} else {
				otherCards.Add (crd);
			}
		}
		if (deuceCard != null) {
			OfflineEvalueResult evalResult = OfflineHandEvaluator.getEvalueCard (otherCards);
			if (handCount == 2 || (evalResult != null && evalResult.getHandValueType () >= OfflineHandValueType.ONE_PAIR)) {
				if (deuceCard.getRank () > simpleCards [0].getRank () || (deuceCard.getRank () == simpleCards [0].getRank () && deuceCard.getSuit () > simpleCards [0].getSuit ())) {
					otherCards.Clear ();
					otherCards.Add (deuceCard);
					return otherCards;
				}
			}
		}


		//make a clone for future
		List<OfflineCard> clone = new List<OfflineCard> (sortedCards);
		List<OfflineCard> fourOfKind =  getOnOfKind (sortedCards, -1, -1, 4, aggression);
		List<OfflineCard> threePairs = findStraightTwoPair (sortedCards, -1, -1, 3, aggression);
		if (deuceOnTable) {
			if (fourOfKind.Count > 0) {
				if (oldPlayer.getCardList().Count > 0) {
					actor.KillDeuce ();
					oldPlayer.FailKillDeuce();
				}
				return fourOfKind;
			}
			if (threePairs.Count > 0) {
				if (oldPlayer.getCardList().Count > 0) {
					actor.KillDeuce ();
					oldPlayer.FailKillDeuce();
				}
				return threePairs;
			}
		}
		//remove all four, continue
		if (!hasCardRank (fourOfKind, OfflineBaseCard.DEUCE)) {
			foreach (OfflineCard crd in fourOfKind) {
				sortedCards.Remove (crd);
			}
		}
		//deuce not found, check for a big large
		List<OfflineCard> higherCards = getHighCard (sortedCards, simpleCards [0].getRank (), simpleCards [0].getSuit (), aggression);
		// When aggressive or facing a deuce, play the higher single from what remains, or else
		// from the full clone, even if that breaks a four of a kind.
		if (aggression > 100 || deuceOnTable) {
			if (higherCards.Count == 0) {
				return getHighCard (clone, simpleCards [0].getRank (), simpleCards [0].getSuit (), aggression);
			}
			return higherCards;
		}


		// A cautious bot with no higher single returns the empty list.
		if (higherCards.Count < 1)
			return higherCards;
		// Kept so there is still a play if the removals below leave no higher card.
		OfflineCard firstHigherCard = higherCards [0];

		// Cards in the size-3 findStraightTwoPair result and in every straight are removed, so the
		// retry prefers a single that breaks neither.
		foreach (OfflineCard crd in threePairs) {
			sortedCards.Remove (crd);
		}
		//final, attemp to find straight in cards
		List<List<OfflineCard>> straightLists = randomStraight (sortedCards);
		if (straightLists.Count > 0) {
			foreach (List<OfflineCard> crList in straightLists) {
				foreach (OfflineCard crd in crList) {
					sortedCards.Remove (crd);
				}
			}
		}
		higherCards = getHighCard (sortedCards, simpleCards [0].getRank (), simpleCards [0].getSuit (), aggression);
		if (higherCards.Count == 0) {
			higherCards.Add (firstHigherCard);
		} 
		return higherCards;

	}
}
