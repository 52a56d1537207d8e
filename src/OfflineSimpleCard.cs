/*
 * Holds a card's rank and suit as ints that Unity serializes through the private fields. It
 * converts to and from a two-character symbol, rank first and suit second.
 */
using System;
using System.Collections.Generic;
using SouthernPoker;
using UnityEngine;

[Serializable]
public struct OfflineSimpleCard
{
	[SerializeField]
	private int rank;

	[SerializeField]
	private int suit;

	public OfflineSimpleCard(string str)
	{
		// Throws on strings shorter than two characters.
		rank = OfflineBaseCard.GetRankBySymbol(str[0].ToString().Trim());
		suit = OfflineBaseCard.GetSuitBySymbol(str[1].ToString().Trim());
	}

	public OfflineSimpleCard(int rank, int suit)
	{
		this.suit = suit;
		this.rank = rank;
	}

	public static List<OfflineSimpleCard> parser(string str)
	{
		List<OfflineSimpleCard> list = new List<OfflineSimpleCard>();
		if (string.IsNullOrEmpty(str))
		{
			return list;
		}
		// The list form separates cards with ',', not the '-' used in cache strings.
		string[] parts = str.Split(',');
		foreach (string part in parts)
		{
			list.Add(new OfflineSimpleCard(part.Trim()));
		}
		return list;
	}

	public string toCacheString()
	{
		// rank and suit index the symbol tables, so they must be valid indexes.
		return OfflineBaseCard.RANK_SYMBOLS[rank] + string.Empty + OfflineBaseCard.SUIT_SYMBOLS[suit];
	}

	public int getSuit()
	{
		return suit;
	}

	public int getRank()
	{
		return rank;
	}
}
