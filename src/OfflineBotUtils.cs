/*
 * Searches a bot's hand for plays that beat a target play: runs of consecutive ranks, runs of
 * consecutive pairs, n cards of one rank and a single higher card. It also scores the penalty left
 * in a losing hand. The searches expect cards sorted so that equal ranks sit together and ranks
 * rise, because they only compare each card with its neighbours and step ranks by +1. Deuces never
 * join a run. Each search gathers every qualifying play, and getRsultFromAll picks one of them,
 * normally the first found unless aggression is high.
 */
using System;
using System.Collections.Generic;
using SouthernPoker;

public class OfflineBotUtils
{
	public static List<OfflineCard> findStraightTwoPair(List<OfflineCard> sortedCards, int rankTarget, int suitTarget, int totalPair, int aggression)
	{
		List<OfflineCard> run = new List<OfflineCard>();
		int cardCount = sortedCards.Count;
		if (cardCount < 6)
		{
			return run;
		}
		int targetCount = totalPair * 2;
		OfflineCard offlineCard = sortedCards[0];
		int nextRank = offlineCard.getRank();
		run.Add(offlineCard);
		List<List<OfflineCard>> candidates = new List<List<OfflineCard>>();
		for (int i = 1; i < cardCount; i++)
		{
			offlineCard = sortedCards[i];
			if (offlineCard.getRank() == nextRank && offlineCard.getRank() != OfflineBaseCard.DEUCE)
			{
				run.Add(offlineCard);
			}
			else
			{
				run.Clear();
				run.Add(offlineCard);
				nextRank = offlineCard.getRank();
				continue;
			}
			// From a found pair, scan ahead two cards per following rank; once a pair fills,
			// nextRank moves on, so a third card of that rank no longer matches and is skipped.
			if (run.Count == 2)
			{
				nextRank++;
				List<OfflineCard> pair = new List<OfflineCard>();
				for (int j = i + 1; j < cardCount; j++)
				{
					offlineCard = sortedCards[j];
					if (offlineCard.getRank() == nextRank && offlineCard.getRank() != OfflineBaseCard.DEUCE)
					{
						pair.Add(offlineCard);
						if (pair.Count == 2)
						{
							nextRank++;
							run.AddRange(pair);
							pair.Clear();
						}
						if (run.Count == targetCount)
						{
							// The check uses the card just added, which is the top card of the
							// highest pair.
							if (offlineCard.getRank() > rankTarget || (offlineCard.getRank() == rankTarget && offlineCard.getSuit() > suitTarget))
							{
								candidates.Add(new List<OfflineCard>(run));
							}
							run.Clear();
							break;
						}
					}
				}
			}
			run.Clear();
		}
		return getRsultFromAll(candidates, aggression);
	}

	protected static List<OfflineCard> findStraight(List<OfflineCard> sortedCards, OfflineSimpleCard[] simpleCards, int aggression)
	{
		int length = simpleCards.Length;
		int minRank = simpleCards[0].getRank();
		simpleCards[0].getSuit();
		int maxRank = simpleCards[length - 1].getRank();
		int suit = simpleCards[length - 1].getSuit();
		int cardCount = sortedCards.Count;
		if (cardCount < length)
		{
			return new List<OfflineCard>();
		}
		List<List<OfflineCard>> candidates = new List<List<OfflineCard>>();
		List<OfflineCard> run = new List<OfflineCard>();
		for (int i = 0; i < cardCount; i++)
		{
			run.Add(sortedCards[i]);
			int rank = sortedCards[i].getRank();
			if (rank >= minRank)
			{
				for (int j = i + 1; j < cardCount; j++)
				{
					if (run.Count > length)
					{
						break;
					}
					OfflineCard offlineCard = sortedCards[j];
					// Only the next card in the list is tried, so a repeated rank ends the chain:
					// in 5,5,6,7 only the second 5 starts 5-6-7.
					if (offlineCard.getRank() == OfflineBaseCard.DEUCE || offlineCard.getRank() != rank + 1)
					{
						run.Clear();
						break;
					}
					run.Add(offlineCard);
					rank = offlineCard.getRank();
					if (run.Count == length && (offlineCard.getRank() > maxRank || (offlineCard.getRank() == maxRank && offlineCard.getSuit() > suit)))
					{
						candidates.Add(new List<OfflineCard>(run));
						break;
					}
				}
				run.Clear();
			}
			else
			{
				run.Clear();
			}
		}
		return getRsultFromAll(candidates, aggression);
	}

	protected static List<List<OfflineCard>> randomStraight(List<OfflineCard> sortedCards)
	{
		int cardCount = sortedCards.Count;
		if (cardCount < 3)
		{
			return new List<List<OfflineCard>>();
		}
		List<List<OfflineCard>> straights = new List<List<OfflineCard>>();
		List<OfflineCard> run = new List<OfflineCard>();
		for (int i = 0; i < cardCount; i++)
		{
			run.Add(sortedCards[i]);
			int rank = sortedCards[i].getRank();
			for (int j = i + 1; j < cardCount; j++)
			{
				OfflineCard offlineCard = sortedCards[j];
				if (offlineCard.getRank() == OfflineBaseCard.DEUCE || offlineCard.getRank() != rank + 1)
				{
					break;
				}
				run.Add(offlineCard);
				rank = offlineCard.getRank();
			}
			if (run.Count > 2)
			{
				straights.Add(new List<OfflineCard>(run));
			}
			run.Clear();
		}
		return straights;
	}

	protected static List<OfflineCard> getRsultFromAll(List<List<OfflineCard>> allList, int aggression)
	{
		int count = allList.Count;
		int index = UnityEngine.Random.Range(0, count);
		if (count < 1)
		{
			return new List<OfflineCard>();
		}
		if (count > 2 && aggression >= 100)
		{
			return allList[index];
		}
		return allList[0];
	}

	public static List<OfflineCard> getOnOfKind(List<OfflineCard> sortedCards, int rankTarget, int suitTarget, int totalOfKind, int aggression)
	{
		List<OfflineCard> group = new List<OfflineCard>();
		int cardCount = sortedCards.Count;
		if (cardCount < totalOfKind)
		{
			return group;
		}
		OfflineCard offlineCard = sortedCards[0];
		int currentRank = offlineCard.getRank();
		group.Add(offlineCard);
		List<List<OfflineCard>> candidates = new List<List<OfflineCard>>();
		for (int i = 1; i < cardCount; i++)
		{
			offlineCard = sortedCards[i];
			// In hands over five cards with aggression under 150, deuces are skipped and break any
			// group.
			if (cardCount > 5 && offlineCard.getRank() == OfflineBaseCard.DEUCE && aggression < 150)
			{
				group.Clear();
				currentRank = offlineCard.getRank();
				continue;
			}
			if (offlineCard.getRank() == currentRank && currentRank >= rankTarget)
			{
				group.Add(offlineCard);
				if (group.Count == totalOfKind)
				{
					// A pair of the target's own rank is accepted only if one of its cards has suit
					// 3.
					if (totalOfKind == 2 && group[0].getSuit() != OfflineBaseCard.HEARTS && group[1].getSuit() != OfflineBaseCard.HEARTS && currentRank == rankTarget)
					{
						// The rejected pair stays in group, so the next card of that rank makes
						// three, not two, and that rank gives no further pair.
						continue;
					}
					candidates.Add(new List<OfflineCard>(group));
					group.Clear();
				}
				continue;
			}
			group.Clear();
			group.Add(offlineCard);
			currentRank = offlineCard.getRank();
		}
		return getRsultFromAll(candidates, aggression);
	}

	public static OfflineCard getThreeSpade(List<OfflineCard> list)
	{
		foreach (OfflineCard item in list)
		{
			if (item.getRank() == OfflineBaseCard.THREE && item.getSuit() == OfflineBaseCard.SPADES)
			{
				return item;
			}
		}
		return null;
	}

	public static bool hasCard(OfflineSimpleCard[] list, int rank)
	{
		if (list == null)
		{
			return false;
		}
		foreach (OfflineSimpleCard offlineSimpleCard in list)
		{
			if (offlineSimpleCard.getRank() == rank)
			{
				return true;
			}
		}
		return false;
	}

	public static bool hasCard(OfflineSimpleCard[] list, int rank, int suit)
	{
		if (list == null)
		{
			return false;
		}
		foreach (OfflineSimpleCard offlineSimpleCard in list)
		{
			if (offlineSimpleCard.getRank() == rank && offlineSimpleCard.getSuit() == suit)
			{
				return true;
			}
		}
		return false;
	}

	public static bool hasCardRank(List<OfflineCard> list, int rank)
	{
		foreach (OfflineCard item in list)
		{
			if (item.getRank() == rank)
			{
				return true;
			}
		}
		return false;
	}

	public static int countPenalty(List<OfflineCard> sortedCardsLoser)
	{
		sortedCardsLoser.Sort(new OfflineCardCompare());
		int score = 0;
		foreach (OfflineCard item in sortedCardsLoser)
		{
			if (item.getRank() == OfflineBaseCard.DEUCE)
			{
				if (isBlack(item))
				{
					score++;
				}
				else
				{
					score += 2;
				}
			}
		}
		if (totalOnOfKindNotDeuce(sortedCardsLoser, -1, -1, 4) > 0)
		{
			score += 3;
		}
		return score;
	}

	public static int totalOnOfKindNotDeuce(List<OfflineCard> sortedCards, int rankTarget, int suitTarget, int totalOfKind)
	{
		List<OfflineCard> group = new List<OfflineCard>();
		int cardCount = sortedCards.Count;
		if (cardCount < totalOfKind)
		{
			return 0;
		}
		OfflineCard offlineCard = sortedCards[0];
		int currentRank = offlineCard.getRank();
		group.Add(offlineCard);
		int total = 0;
		for (int i = 1; i < cardCount; i++)
		{
			offlineCard = sortedCards[i];
			if (offlineCard.getRank() == currentRank && currentRank >= rankTarget && offlineCard.getRank() != OfflineBaseCard.DEUCE)
			{
				group.Add(offlineCard);
				if (group.Count == totalOfKind)
				{
					total++;
				}
			}
			else
			{
				group.Clear();
				group.Add(offlineCard);
				currentRank = offlineCard.getRank();
			}
		}
		return total;
	}

	public static bool isBlack(OfflineCard card)
	{
		if (card.getSuit() == OfflineBaseCard.SPADES || card.getSuit() == OfflineBaseCard.CLUBS)
		{
			return true;
		}
		return false;
	}

	protected static List<OfflineCard> getHighCard(List<OfflineCard> sortedCards, int rankTarget, int suitTarget, int aggression)
	{
		int count = sortedCards.Count;
		List<OfflineCard> list = new List<OfflineCard>();
		for (int i = 0; i < count; i++)
		{
			OfflineCard offlineCard = sortedCards[i];
			if (offlineCard.getRank() > rankTarget || (offlineCard.getRank() == rankTarget && offlineCard.getSuit() > suitTarget))
			{
				list.Add(offlineCard);
				return list;
			}
		}
		if (list.Count < 1)
		{
			return new List<OfflineCard>();
		}
		return list;
	}
}
