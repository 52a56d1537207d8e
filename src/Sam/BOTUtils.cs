/*
 * Chooses the cards a bot plays to beat the hand on the table. getCardList sorts the bot's cards
 * by rank and then suit with SAMCardCompare, and takes the target's last card as the card to beat.
 * It then picks a finder by hand type: a higher single card, a higher set of equal rank, a higher
 * straight, or a run of consecutive pairs. A deuce target falls back to consecutive pairs or four
 * of a kind. Every finder returns an empty list when nothing fits; rank codes run from THREE = 0
 * to DEUCE = 12.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Sam
{
	public class SAMBotUtils
	{
		
		public SAMBotUtils ()
		{
		}
		
		/// <summary>
		/// Returns an empty list when the bot has no cards, when evalueResult is null, or when the
		/// target's hand type has no branch here. The sort reorders the caller's list in place.
		/// </summary>
		public static List<SAMCard> getCardList (List<SAMCard> sortedCards, SAMEvalueResult evalueResult)
		{
			Debug.LogError("BotUtils getCardList");
			List<SAMCard> res = new List<SAMCard>();
			if(sortedCards.Count<1){
				return res;
			}
			
			sortedCards.Sort(new SAMCardCompare());
			
			if (evalueResult == null)
				return res;
			
			int valueType =  evalueResult.getHandValueType();
			SAMSimpleCard bestCard = evalueResult.GetCardList()[evalueResult.GetCardList().Count - 1];
			
			// The target's last card sets the rank and suit passed on to the finders.
			int rankTaget = bestCard.RankCode;
			int suitTaget = bestCard.SuitCode;
			
			if(valueType == SAMHandValueType.HIGH_CARD)
			{
				res = getHighCard(sortedCards, rankTaget, suitTaget);
				// A single deuce, the top rank code, is beaten here only by three consecutive
				// pairs or, failing that, by any four of a kind.
				if(res.Count == 0 && rankTaget == SAMCardRank.DEUCE){
					res = findStraightTwoPair(sortedCards, -1, -1, 3);	
					if (res.Count == 0)
						res = getOnOfKind(sortedCards, -1, -1, 4);
				}
			}else if (valueType == SAMHandValueType.ONE_PAIR)
			{
				res = getOnOfKind(sortedCards, rankTaget, suitTaget, 2);
				// A pair of deuces falls back to four consecutive pairs, then to any four of a
				// kind.
				if(res.Count == 0 && rankTaget == SAMCardRank.DEUCE){
					res = findStraightTwoPair(sortedCards, -1, -1, 4);
					if (res.Count == 0)
						res = getOnOfKind(sortedCards, -1, -1, 4);
				}
			}
			else if (valueType == SAMHandValueType.THREE_OF_A_KIND)
			{
				res = getOnOfKind(sortedCards, rankTaget, suitTaget, 3);
			}
			else if (valueType == SAMHandValueType.FOUR_OF_A_KIND)
			{
				res = getOnOfKind(sortedCards, rankTaget, suitTaget, 4);
				// When there is no higher four of a kind, four consecutive pairs of any rank are
				// tried.
				if(res.Count == 0){
					res = findStraightTwoPair(sortedCards, -1, -1, 4);
				}
			}
			else if (valueType == SAMHandValueType.STRAIGHT)// sanh
			{
				res = findStraight(sortedCards, evalueResult.GetCardList());
			}else if (valueType == SAMHandValueType.STRAIGHT_TWO_PAIR)//thoi
			{
				// The number of pairs to find is half the target's card count, so a six-card
				// target asks for three pairs.
				res = findStraightTwoPair(sortedCards, rankTaget, suitTaget, evalueResult.GetCardList().Count / 2);	
			}
			return res;
		}
		
		
		/// <summary>
		/// Looks for totalPair pairs on consecutive ranks, none of them deuces, and returns them
		/// only if the top pair's rank is above rankTarget; fewer than six cards gives an empty
		/// result at once. Example: ranks 3,3,4,4,5,5 (codes 0 to 2), totalPair 3 and target -1.
		/// The pair of threes is found at i = 1, the inner scan adds the fours and the fives, and
		/// the six cards are returned because 2 &gt; -1.
		/// </summary>
		public static List<SAMCard> findStraightTwoPair(List<SAMCard> sortedCards, int rankTarget, int suitTarget, int totalPair)
		{
			List<SAMCard> res = new List<SAMCard>();
			int totalCard = sortedCards.Count;
			if(totalCard < 6)
				return res;
			int pairNeed = totalPair * 2;
			
			SAMCard card = sortedCards[0];
			int preRank = card.RankCode;
			res.Add(card);
			for(int i = 1; i < totalCard ; i ++){
				card = sortedCards[i];
				// A run of equal ranks restarts on any change of rank or on a deuce, keeping the
				// new card as the first of a possible pair.
				if(card.RankCode ==  preRank && card.RankCode != SAMCardRank.DEUCE){
					res.Add(card);
				}else {
					res.Clear();
					res.Add(card);
					preRank = card.RankCode;	
					continue;	
				}
				if(res.Count == 2){
					preRank++;
					List<SAMCard> resPair = new List<SAMCard>();
					// From the end of the first pair, the scan collects the next two cards of rank
					// preRank and then raises preRank by one. Cards of other ranks, including a
					// third card of a rank already paired, are skipped.
					for(int j = i+1 ; j < totalCard; j ++){
						card = sortedCards[j];
						if(card.RankCode !=  preRank || card.RankCode == SAMCardRank.DEUCE){
							continue;
						}
						resPair.Add(card);
						if(resPair.Count == 2){
							preRank ++;
							res.AddRange(resPair);
							resPair.Clear();
						}
						if(res.Count ==  pairNeed){
							// The top pair must beat the target; otherwise this start is dropped
							// and the outer scan moves on.
							if(card.RankCode > rankTarget){
								return res;
							}else{
								res.Clear();
								break;
							}
						}
					}	
				}
				// Anything gathered from this start is discarded before the outer scan takes the
				// next card.
				res.Clear();
			}
			return new List<SAMCard>();
		}

		
		/// <summary>
		/// Finds straightLength consecutive ranks, one card each, never through a deuce, whose top
		/// card's rank is above the target's top card. Starting cards below the target's lowest
		/// rank are skipped, and a second card of a rank already in the run is passed over.
		/// </summary>
		protected static List<SAMCard> findStraight(List<SAMCard> sortedCards, List<SAMSimpleCard> simpleCards ){
			Debug.LogError("findStraight");
			// The run length and its bounds come from the target. Its first card gives the lowest
			// start rank and its last card the rank the run must top.
			int straightLength = simpleCards.Count;
			int lowestRank = simpleCards[0].RankCode;
			int bestSuit = simpleCards[0].SuitCode;
			
			int max = simpleCards[straightLength - 1].RankCode;
			int maxSuit = simpleCards[straightLength - 1].SuitCode;
			
			int totalCard = sortedCards.Count;
			
			if (totalCard < straightLength) {
				return new List<SAMCard>();
			}
			int rank;
			SAMCard card;
			List<SAMCard> res = new List<SAMCard>();
			for (int j = 0; j < totalCard; j++) {
				res.Add(sortedCards[j]);
				rank = sortedCards[j].RankCode;
				
				if (rank < lowestRank) {
					res.Clear();
					continue;
				}
				for (int i = j + 1; i < totalCard; i++) {
					if (res.Count > straightLength) {
						break;
					}
					card = sortedCards[i];
					// The next higher rank extends the run and a duplicate of the current rank is
					// passed over; any other rank ends this start. Example: a target of 4,5,6
					// against a hand of 5,6,6,7 gives 5,6,7, skipping the second 6, because 7 is
					// above 6.
					if (card.RankCode != SAMCardRank.DEUCE && card.RankCode == rank + 1) {
						res.Add(card);
						rank = card.RankCode;
					} else if (card.RankCode != rank) {
						res.Clear();
						break;
					}
					if (res.Count == straightLength) {
						if (card.RankCode > max) {
							return res;
						}
					}
				}
				res.Clear();
			}
			
			return new List<SAMCard>();
		}
		
		/// <summary>
		/// Returns a random list only when there are more than two candidates and aggression is at
		/// least 100. Otherwise it returns the first candidate, or an empty list when there are
		/// none.
		/// </summary>
		protected static List<SAMCard> getRsultFromAll(List<List<SAMCard>> allList, int aggression){
			int l = allList.Count;
			if(l < 1){
				return new List<SAMCard>();
			}
			int i = Random.Range(0, l);
			if(l > 2 && aggression >= 100){
				return allList[i]; 
			}else {
				return allList[0];
			}
		}
		
		/// <summary>
		/// Returns the first totalOfKind cards sharing a rank above rankTarget. Only rank is
		/// compared; suitTarget takes no part. A rankTarget of -1 accepts any rank.
		/// </summary>
		public static  List<SAMCard> getOnOfKind(List<SAMCard> sortedCards, int rankTarget, int suitTarget, int totalOfKind)
		{
			List<SAMCard> res = new List<SAMCard>();
			int totalCard = sortedCards.Count;
			if(totalCard< totalOfKind){
				return res;	
			}
			SAMCard card = sortedCards[0];
			int rank = card.RankCode;
			res.Add(card);
			for(int i = 1; i < totalCard; i++){
				card = sortedCards[i];
				// A card extends the run only if it matches the current rank and that rank beats
				// the target; otherwise the run restarts from this card. Example: ranks 4,4,7,7
				// with target 5 and totalOfKind 2 pass over the fours, since 4 is not above 5, and
				// return the two sevens.
				if(card.RankCode == rank && rank > rankTarget){
					res.Add(card);
					if(res.Count == totalOfKind){
						Debug.Log("Found res.Count "+ res.Count+ " |total: " + totalOfKind);
						Debug.Log("Found res. added ");
						return res;	
					}else{
						continue;	
					}
				}
				res.Clear();
				res.Add(card);
				rank = card.RankCode;
				
			}
			return new List<SAMCard>();
		}
		
		/// <summary>
		/// Returns the three of spades from the list, or null when the list has none.
		/// </summary>
		public static SAMCard getThreeSpade(List<SAMCard> list)
		{
			foreach(var card in list){
				if(card.RankCode == SAMCardRank.THREE && card.SuitCode == SAMCardRank.SPADES)
					return card;
				
			}
			return null;
		}
		
		/// <summary>
		/// A null list counts as holding no card.
		/// </summary>
		public static bool hasCard(List<SAMCard> list , int rank) {
			if(list == null)
				return false;
			
			foreach(var card in list){
				if(card.RankCode == rank){
					return true;
				}
			}
			return false;
		}
		
		public static bool hasCard(List<SAMCard> list , int rank, int suit) {
			if(list == null)
				return false;
			
			foreach(var card in list){
				if(card.RankCode == rank && card.SuitCode == suit){
					return true;
				}
			}
			return false;
		}
		
		public static bool hasCardRank(List<SAMCard> list , int rank) {
			
			foreach(var card in list){
				if(card.RankCode == rank){
					return true;
				}
			}
			return false;
		}
		
		
		/// <summary>
		/// The cards are sorted ascending, so the first card above rankTarget is the lowest card
		/// that beats it, and it is returned alone. suitTarget takes no part.
		/// </summary>
		protected static List<SAMCard> getHighCard(List<SAMCard> sortedCards, int rankTarget, int suitTarget) {
			int totalCard = sortedCards.Count;
			
			List<SAMCard> res  = new List<SAMCard>();
			
			for(int i = 0 ; i < totalCard ; i++){
				SAMCard card = sortedCards[i];
				if(card.RankCode > rankTarget){
					res.Add(card);
					return res;
				}
			}
			return res;
		}		
	}
	
	public class SAMCardCompare : IComparer<SAMCard> {
		
		public SAMCardCompare() {}
		
		/// <summary>
		/// Orders by rank code first and suit code second, both ascending.
		/// </summary>
		public int Compare( SAMCard pa,  SAMCard pb) {
			int cmp = pa.RankCode - pb.RankCode;
			if (cmp != 0) {
				return cmp;
			}
			return pa.SuitCode - pb.SuitCode;
		}
		
}
}
