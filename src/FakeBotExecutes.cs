/*
 * Rigs the cards of the bots seated at the table. All cards held by bots in getHasTurnPlayers go
 * into one pool. From that pool, randomHighCard picks a same-rank group or a straight that is
 * exactly the size of the acting hand, using getCardFake to choose between getOnOfKind and
 * findStraight. It then hands out the rest of the pool to the other bots. No player's cards are
 * switched until every new hand has been built and checked, so a failed or abandoned attempt
 * leaves all hands unchanged.
 */
using System.Collections.Generic;
using Beebyte.Obfuscator;
using UnityEngine;
using SouthernPoker;

[Skip]
public class FakeBotExecutes
{
	public FakeBotExecutes ()
	{
	}
	/// <summary>
	/// Searches a copy, so the caller's pool is neither reordered nor shortened; count is the
	/// number of cards wanted.
	/// </summary>
	public static List<OfflineCard> getCardFake(List<OfflineCard> cardList, int count, bool isStraight)
	{
		if (!isStraight)
		{
			return getOnOfKind (new List<OfflineCard>(cardList), count);
		}
		else
			return findStraight (new List<OfflineCard>(cardList),count);
	}
	public static List<OfflineCard> randomHighCard (List<OfflineCard> sortedCards, bool forceFourOfKind, OfflinePlayer actor)
	{
		if (!MainMenu.isUseFakeCard ())
			return new List<OfflineCard> ();
		// Only bots add to the pool, so a human player's cards are never taken or replaced.
		List<OfflinePlayer> playerList = OfflineTable.getInstance ().getHasTurnPlayers ();
		List<OfflineCard> cardList = new List<OfflineCard> ();
		UnityEngine.Debug.Log ("----------- c cards for " + actor.name + " |total: " + sortedCards.Count+ "|total: "+actor.getCardList().Count + " --------------");
		foreach (OfflinePlayer fake in playerList) {
			if (fake.isBot == true) {
				UnityEngine.Debug.Log ("----------- c cards for " + fake.name + " |total: " + fake.getCardList ().Count + "--------------");
				cardList.AddRange (fake.getCardList ());
			}
		}
		// totalCard is the size of the hand the caller passed in, and the rigged set must match it
		// card for card: 2 or fewer gives a same-rank group, 3 to 4 flips a coin between straight
		// and same rank and tries the other on failure, and 5 or more asks for a straight.
		int totalCard = sortedCards.Count;
		cardList.Sort (new OfflineCardCompare ());	
		List<OfflineCard> fakeCards = null;
		// The forced group always has 4 cards, so the size check below keeps it only when the
		// acting hand also holds exactly 4.
		if (forceFourOfKind) {
			fakeCards = getCardFake (new List<OfflineCard> (cardList), 4, false);
		} else if (totalCard <= 2) {
			fakeCards = getCardFake (new List<OfflineCard> (cardList), totalCard, false);
		} else if (totalCard <= 4) {
			bool isStraight = UnityEngine.Random.value > 0.5f;
			fakeCards = getCardFake (new List<OfflineCard> (cardList), totalCard, isStraight);
			if (fakeCards == null || fakeCards.Count < 1) {
				fakeCards = getCardFake (new List<OfflineCard> (cardList), totalCard, !isStraight);
			}
		} else {
			fakeCards = getCardFake (new List<OfflineCard> (cardList),totalCard,true);
		}
		// A null or wrongly sized result falls through to the empty return, and no hand is
		// touched.
		if (fakeCards != null && fakeCards.Count == totalCard) {
			UnityEngine.Debug.Log ("----------- updated cards for " + actor.name + "   size: " + actor.getCardList().Count + " | cardList: " + cardList.Count + "--------------");
			foreach (OfflineCard card in fakeCards) {
				// The chosen cards are the same objects as those in the pool, so removing them
				// leaves exactly the cards the other bots will share.
				cardList.Remove (card);
			}
			IDictionary<string,List<OfflineCard>> fakeSwitch = new Dictionary<string,List<OfflineCard>>();
			// start walks the sorted pool, giving each other bot the next block equal to its
			// current hand size; bots with 5 and 7 cards get pool positions 0 to 4 and 5 to 11.
			int start = 0;
			foreach (OfflinePlayer fake in playerList) {
				if (fake.isBot == true && fake.name.Equals(actor.name) == false) {
					int total = fake.getCardList ().Count;
					// A bot for which too few pool cards remain is skipped and keeps its own hand.
					if (cardList.Count - start < total) {
						UnityEngine.Debug.LogError ("-------WTF?? " + cardList.Count +"| total: " + total);
						continue;
					}

					List<OfflineCard> newHand = new List<OfflineCard> (cardList.GetRange (start, total));
					start += total;
					UnityEngine.Debug.Log ("----------- updated cards for " + fake.name + " |total: " + total + " | size: " + newHand[0].toString() + "--------------");
					//if dark horse is a sanh at, stop right here
					List<OfflineCard> winCards = OfflineHandEvaluator.checkForWinST(newHand);
					// Because every new hand is built before any switchFakeCards call, the attempt
					// can be abandoned here without changing anything.
					if (winCards != null && winCards.Count > 0) {
						return new List<OfflineCard> ();
					}
					fakeSwitch.Add (fake.name, newHand);
				}
			}
			// The acting bot switches first, then every bot recorded in fakeSwitch, then
			// afterSwitch runs on every other bot, including one skipped for lack of cards.
			actor.switchFakeCards (fakeCards);

			foreach (OfflinePlayer fake in playerList) {
				if (fakeSwitch.ContainsKey (fake.name)) {
					fake.switchFakeCards (fakeSwitch [fake.name]);
				}
			}
			foreach (OfflinePlayer fake in playerList) {
				if (fake.isBot == true && fake.name.Equals (actor.name) == false) {
					fake.afterSwitch ();
				}
			}
			UnityEngine.Debug.Log ("----------- Hacked --------------");
			return fakeCards;
		}
		UnityEngine.Debug.Log ("----------- not Hack --------------");
		return new List<OfflineCard>();
	}
	/// <summary>
	/// Returns the first run of totalOfKind equal ranks in the sorted list. It returns an empty
	/// list when there are too few cards and null when no run exists, so callers check both.
	/// Example: ranks 3,3,4,4,4 with totalOfKind 3 restart at the first 4 and return the three 4s.
	/// </summary>
	protected static List<OfflineCard> getOnOfKind (List<OfflineCard> sortedCards, int totalOfKind)
	{
		List<OfflineCard> returnList = new List<OfflineCard>();
		int totalCards = sortedCards.Count;
		if (totalCards < totalOfKind)
			return returnList;
		// The first card starts the rank run.
		OfflineCard card = sortedCards[0];
		int currentRank = card.getRank ();
		returnList.Add (card);
		for (int i = 1; i < totalCards; i++) {
			card = sortedCards [i];
			if (card.getRank () == currentRank && card.getRank () != OfflineBaseCard.DEUCE) {
				returnList.Add (card);
				if (returnList.Count == totalOfKind) {
					return returnList;
				}
			} else {
				//not equal, clear all
				returnList.Clear ();
				// Deuces also land here, so a deuce can never grow into a group.
				returnList.Add (card);
				currentRank = card.getRank ();
			}
		}
		// The count is checked only after a card is added, so asking for a single card also ends
		// here with null.
		return null;
	}
	/// <summary>
	/// Tries each position as a start and greedily adds later cards ranked one above the last,
	/// skipping duplicates and deuces. It returns the first run of the requested length, or null.
	/// Example: ranks 3,4,4,5,6 with length 4 give 3,4,5,6.
	/// </summary>
	protected static List<OfflineCard> findStraight (List<OfflineCard> sortedCards, int length)
	{
		int totalCards = sortedCards.Count;
		// Fewer than three cards always returns null, whatever length is asked for.
		if (totalCards < 3)
			return null;
		int lastRank;
		OfflineCard nextCard;
		List<OfflineCard> run = new List<OfflineCard> ();
		for (int i = 0; i < totalCards; i++) 
		{
				run.Add (sortedCards [i]);
				lastRank = sortedCards [i].getRank ();
				for (int j = i + 1; j < totalCards; j++) {
					nextCard = sortedCards [j];
					if (nextCard.getRank () != OfflineBaseCard.DEUCE && nextCard.getRank () == lastRank + 1) {
						run.Add (nextCard);
						lastRank = nextCard.getRank ();
					}
					if (run.Count == length)
						return run;
				}
				if (run.Count >= length) {
					return run;
				}
				// Cleared before the next start so cards from different starts never mix.
				run.Clear ();
			
		}
		return null;
	}
}
