/*
 * Static helpers over offline card and player lists: finding a card by rank and suit, and finding
 * any player that is not a bot.
 */
using UnityEngine;
using System.Collections.Generic;
using SouthernPoker;
public class ListUtils
{
	public ListUtils ()
	{
	}
	public static bool contains(List<OfflineCard> list,OfflineCard card){
		if (list == null || card == null)
		{
			return false;
		}
		foreach (OfflineCard listed in list)
		{
			// Cards match by rank and suit, not by reference, so an equal card from another list
			// still counts.
			if ((listed.getRank() == card.getRank()) && (listed.getSuit() == card.getSuit()))
			{
				return true;
			}
		}
		return false;
	}


	public static bool containsPlayer(List<OfflinePlayer> list){
		if (list == null)
		{
			return false;
		}
		foreach (OfflinePlayer player in list)
		{
			if (!player.isBot)
			{
				return true;
			}
		}
		return false;
	}
}
