/*
 * Holds a play's hand type and its cards as rank and suit pairs. It converts to and from the cache
 * form "type,c1-c2-…", which CacheUtils stores and compares. Building one from a card list copies
 * only each card's rank and suit.
 */
using System.Collections.Generic;
using SouthernPoker;

public class OfflineEvalueResult
{
	private int handValueType;

	private OfflineSimpleCard[] simpleCards;

	public OfflineEvalueResult(int handValueType, List<OfflineCard> cardList)
	{
		this.handValueType = handValueType;
		simpleCards = new OfflineSimpleCard[cardList.Count];
		for (int i = 0; i < simpleCards.Length; i++)
		{
			OfflineCard offlineCard = cardList[i];
			simpleCards[i] = new OfflineSimpleCard(offlineCard.getRank(), offlineCard.getSuit());
		}
	}

	public OfflineEvalueResult(string data)
	{
		string[] parts = data.Trim().Split(',');
		handValueType = int.Parse(parts[0].Trim());
		// Each '-'-separated symbol must be two characters, rank then suit.
		string[] cardSymbols = parts[1].Trim().Split('-');
		simpleCards = new OfflineSimpleCard[cardSymbols.Length];
		for (int i = 0; i < cardSymbols.Length; i++)
		{
			string symbol = cardSymbols[i];
			simpleCards[i] = new OfflineSimpleCard(OfflineBaseCard.GetRankBySymbol(symbol[0].ToString()), OfflineBaseCard.GetSuitBySymbol(symbol[1].ToString()));
		}
	}

	public string toCacheString()
	{
		string header = handValueType + ",";
		string cards = string.Empty;
		foreach (OfflineSimpleCard offlineSimpleCard in simpleCards)
		{
			cards = cards + offlineSimpleCard.toCacheString() + "-";
		}
		// Removes the trailing '-'; at least one card is required, since an empty array makes the
		// length -1 and Substring throws.
		return header + cards.Substring(0, cards.Length - 1);
	}

	public int getHandValueType()
	{
		return handValueType;
	}

	public OfflineSimpleCard[] getSimpleCards()
	{
		return simpleCards;
	}
}
