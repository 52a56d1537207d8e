/*
 * Saves and restores an offline game through Unity PlayerPrefs: each player's score is stored
 * under that player's name, there are counters for games played and won, and there is a snapshot
 * of the current round. save writes the snapshot: the last evaluated play, the focus player, the
 * winners, the actor's position and name, and one record per player still holding a turn. The
 * getters read these keys back, and getPlayer rebuilds those players' hands by resetting the deck
 * and dealing the stored cards from it again. Records find their player by index in the actives
 * array, so getPlayer needs an array in the same seat order that save was given.
 */
using System;
using System.Collections.Generic;
using SouthernPoker;
using UnityEngine;

public class CacheUtils
{
	private const string POSITION = "p1-pos";

	private const string PLAYER_FOCUS_NAME = "p1-focus-name";

	private const string ACTOR_NAME = "p1-actor-name";

	private const string EVALUE = "p1-evalue";

	private const string PLAYER = "p1-info";

	private const string WINNERS = "p1-winners";

	private const string TOTAL_PLAYED = "p1-played";

	private const string TOTAL_WON = "p1-won";

	public static void plusTotalPlayed()
	{
		// Read-modify-write on one key; a missing key counts as 0, so the first call stores 1.
		PlayerPrefs.SetInt(TOTAL_PLAYED, PlayerPrefs.GetInt(TOTAL_PLAYED, 0) + 1);
	}

	public static void plusTotalWon()
	{
		PlayerPrefs.SetInt(TOTAL_WON, PlayerPrefs.GetInt(TOTAL_WON, 0) + 1);
	}

	public static int getEvalue()
	{
		return PlayerPrefs.GetInt("EVALUE", 0);
	}

	public static int getWon()
	{
		return PlayerPrefs.GetInt(TOTAL_WON, 0);
	}

	public static int getPlayed()
	{
		return PlayerPrefs.GetInt(TOTAL_PLAYED, 0);
	}

	public static void Delete()
	{
		// Clears only the evaluated play, the player records and the actor name; position, focus,
		// winners, counters and scores stay stored.
		PlayerPrefs.DeleteKey(EVALUE);
		PlayerPrefs.DeleteKey(PLAYER);
		PlayerPrefs.DeleteKey(ACTOR_NAME);
	}

	public static void deleteScore(OfflinePlayer[] players)
	{
		// Null or empty input is a no-op; players with an empty name are skipped because no key
		// was ever written for them.
		if (players == null || players.Length < 1)
		{
			return;
		}
		Debug.Log("Delete cache");
		foreach (OfflinePlayer offlinePlayer in players)
		{
			if (!string.IsNullOrEmpty(offlinePlayer.name))
			{
				PlayerPrefs.DeleteKey(offlinePlayer.name);
			}
		}
	}

	public static void saveScore(OfflinePlayer[] players)
	{
		if (players == null || players.Length < 1)
		{
			return;
		}
		foreach (OfflinePlayer offlinePlayer in players)
		{
			if (!string.IsNullOrEmpty(offlinePlayer.name))
			{
				// The key is the player's name itself, so two players with the same name share one
				// score and the later one in the array is kept.
				PlayerPrefs.SetInt(offlinePlayer.name, offlinePlayer.score);
			}
		}
	}

	public static bool hasCache()
	{
		// A saved game is reported only after plusTotalPlayed has run at least once.
		return PlayerPrefs.GetInt(TOTAL_PLAYED, 0) > 0;
	}

	public static void save(OfflinePlayer[] actives, List<OfflinePlayer> hasTurnPlayers, OfflinePlayer actor, OfflineEvalueResult evalue, int actorPositon, OfflinePlayer hasFocusPlayer, List<OfflinePlayer> listWinner)
	{
		// Any exception is logged and swallowed, so keys written before the failure stay stored
		// and the rest keep their old values.
		try
		{
			string playerInfo = string.Empty;
			int actorIndex = 0;
			if (actor == null)
			{
				// With no actor the first turn player is used; an empty list throws here and lands
				// in the catch.
				actor = hasTurnPlayers[0];
			}
			for (int i = 0; i < actives.Length; i++)
			{
				OfflinePlayer offlinePlayer = actives[i];
				if (!string.IsNullOrEmpty(offlinePlayer.name))
				{
					PlayerPrefs.SetInt(offlinePlayer.name, offlinePlayer.score);
				}
				// Records are joined with '@', and each carries its index i in actives so
				// getPlayer can find the same seat again.
				if (hasTurnPlayers.Contains(offlinePlayer))
				{
					playerInfo = playerInfo + getPlayerInfo(offlinePlayer, i, evalue) + "@";
				}
				if (actor == offlinePlayer)
				{
					actorIndex = i;
				}
			}
			// The key is deleted before the conditional write so that a null evalue leaves no play
			// from an earlier save.
			PlayerPrefs.DeleteKey(EVALUE);
			if (evalue != null)
			{
				PlayerPrefs.SetString(EVALUE, evalue.toCacheString());
			}
			PlayerPrefs.DeleteKey(PLAYER_FOCUS_NAME);
			if (hasFocusPlayer != null)
			{
				PlayerPrefs.SetString(PLAYER_FOCUS_NAME, hasFocusPlayer.getNickName());
			}
			PlayerPrefs.SetString(WINNERS, string.Join(",", listWinner.ConvertAll(p => p.name).ToArray()));
			PlayerPrefs.SetInt(POSITION, actorPositon);
			PlayerPrefs.SetString(ACTOR_NAME, actor.getNickName());
			// Drops the trailing '@', e.g. "r1@r2@" becomes "r1@r2"; with no turn players the
			// string is empty and Substring(0, -1) throws, so this key is not written.
			PlayerPrefs.SetString(PLAYER, playerInfo.Substring(0, playerInfo.Length - 1));
		}
		catch (Exception exception)
		{
			Debug.LogError(exception);
		}
	}

	public static string getActorName()
	{
		return PlayerPrefs.GetString(ACTOR_NAME);
	}

	public static string getHasFocusPlayerName()
	{
		return PlayerPrefs.GetString(PLAYER_FOCUS_NAME);
	}

	/// <summary>
	/// The seats' names in the order they went out.
	/// </summary>
	public static List<string> getWinners()
	{
		// Splitting an empty stored value yields one empty string, so an empty winner list comes
		// back with Count 1.
		return new List<string>(PlayerPrefs.GetString(WINNERS).Split(','));
	}

	public static int getActorPosition()
	{
		return PlayerPrefs.GetInt(POSITION, 0);
	}

	public static OfflineEvalueResult getEvalueResult()
	{
		string cached = PlayerPrefs.GetString(EVALUE);
		// A missing key reads as an empty string, so null means no play was saved.
		if (string.IsNullOrEmpty(cached))
		{
			Debug.Log("------ EvalueResult from cache is null------ ");
			return null;
		}
		OfflineEvalueResult offlineEvalueResult = new OfflineEvalueResult(cached);
		Debug.Log("EvalueResult from cache: " + offlineEvalueResult.getHandValueType() + " | cards: " + offlineEvalueResult.getSimpleCards().Length);
		return offlineEvalueResult;
	}

	/// <summary>
	/// Cards on the table are left out, so a saved hand never holds them.
	/// </summary>
	private static string getPlayerInfo(OfflinePlayer p, int i, OfflineEvalueResult evalue)
	{
		// Record layout is index,nickname,passFlag,cards; the bool prints as "True" or "False",
		// which bool.Parse in getPlayer accepts.
		string header = i + "," + p.getNickName() + "," + p.IsPassTurn + string.Empty;
		string cards = string.Empty;
		foreach (OfflineCard card in p.getCardList())
		{
			// This is a substring test on the play's whole cache string, so a card is dropped when
			// its two-character symbol appears anywhere in it.
			if (evalue == null || !evalue.toCacheString().Contains(card.toCacheString()))
			{
				cards = cards + card.toCacheString() + "-";
			}
		}
		// Strips the trailing '-'; a player with no cards kept ends with an empty fourth field, as
		// in "1,name,False,".
		if (cards.Length > 1)
		{
			return header + "," + cards.Substring(0, cards.Length - 1);
		}
		return header + "," + cards;
	}

	public static List<OfflinePlayer> getPlayer(OfflinePlayer[] activePlayer, OfflineDeck deck)
	{
		List<OfflinePlayer> list = new List<OfflinePlayer>();
		// On a parse error the error is logged and the players restored so far are returned.
		try
		{
			string cached = PlayerPrefs.GetString(PLAYER);
			if (string.IsNullOrEmpty(cached))
			{
				return list;
			}
			Debug.Log("Cache: " + cached);
			string[] entries = cached.Split('@');
			// The deck is reset first so that every stored card can be dealt out of it again.
			deck.reset();
			foreach (string entry in entries)
			{
				string[] fields = entry.Trim().Split(',');
				int index = int.Parse(fields[0].Trim());
				OfflinePlayer offlinePlayer = activePlayer[index];
				string nickName = fields[1].Trim();
				offlinePlayer.setNickName(nickName);
				offlinePlayer.IsPassTurn = bool.Parse(fields[2].Trim());
				// RemoveEmptyEntries makes an empty card field give no cards, instead of one empty
				// symbol that would fail on symbol[0].
				string[] cardSymbols = fields[3].Trim().Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
				Debug.Log("deal from cache - " + nickName + " | player.score: " + offlinePlayer.score);
				foreach (string symbol in cardSymbols)
				{
					// First character is the rank symbol, second the suit symbol, matching
					// OfflineSimpleCard.toCacheString.
					offlinePlayer.AddCard(deck.deal(OfflineBaseCard.GetRankBySymbol(symbol[0].ToString()), OfflineBaseCard.GetSuitBySymbol(symbol[1].ToString())));
				}
				offlinePlayer.lockCards(true);
				list.Add(offlinePlayer);
			}
		}
		catch (Exception exception)
		{
			Debug.LogError(exception);
		}
		return list;
	}
}
