using UnityEngine;

namespace SouthernPoker{
/// <summary>
/// Card model for offline play: rank 0..12 runs from three up to deuce, suit 0..3 from spades to
/// hearts.
/// </summary>
public class OfflineBaseCard : MonoBehaviour {
		public static string[] RANK_SYMBOLS = { "3", "4", "5", "6", "7", "8", "9", "T", "J", "Q", "K", "A", "2" };
		public static char[] SUIT_SYMBOLS = { 's', 'c', 'd', 'h' };
		/// <summary>
		/// Texture rank names use 1 for ace and 10 to 13 for ten to king, in the same index order
		/// as RANK_SYMBOLS.
		/// </summary>
		protected static string[] RANK_TEXTUTE_SYMBOLS = { "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "1", "2" };
		protected static char[] SUIT_TEXTURE_SYMBOLS = { 'd', 'c', 'a', 'b' };
		
		public const string RANK = "c-rank";
		public const string SUIT = "c-suit";
		
		public const int NO_OF_RANKS = 13;
		public const int NO_OF_SUITS = 4;
		public const int DEUCE = 12;
		public const int ACE = 11;
		public const int KING = 10;
		public const int QUEEN = 9;
		public const int JACK = 8;
		public const int TEN = 7;
		public const int NINE = 6;
		public const int EIGHT = 5;
		public const int SEVEN = 4;
		public const int SIX = 3;
		public const int FIVE = 2;
		public const int FOUR = 1;
		public const int THREE = 0;
		
		public const int SPADES = 0;
		public const int CLUBS = 1;
		public const int DIAMONDS = 2;
		public const int HEARTS = 3;
		
		public string nameCard;
		private int rank;
		private int suit;
	
	/// <summary>
	/// The parameter order is suit then rank, the reverse of the OfflineCard constructor.
	/// </summary>
	public void init (int suit, int rank)
	{
		this.suit = suit;
		this.rank = rank;
		this.nameCard = this.toString();
	}

	public int getSuit ()
	{
		return this.suit;
	}

	public int getRank ()
	{
		return this.rank;
	}
	
	/// <summary>
	/// Returns -1 and logs an error for an unknown symbol; callers must check before indexing the
	/// tables.
	/// </summary>
	public static int GetRankBySymbol(string symbol)
	{
		for(int i = 0; i < RANK_SYMBOLS.Length; i++)
		{
			if(RANK_SYMBOLS [i].ToString ().Equals (symbol))
			{
				return i;
			}	
		}
		
		Debug.LogError("not found rank by " + symbol);
		return -1;
	}
	
	public static int GetSuitBySymbol(string symbol)
	{
		for(int i = 0; i < SUIT_SYMBOLS.Length; i++)
		{
			if(SUIT_SYMBOLS [i].ToString ().Equals (symbol))
			{
				return i;
			}	
		}
		
		Debug.LogError("not found suit by " + symbol);
		return -1;
	}
	
	/**
	 * Returns the card as its rank symbol and its suit symbol
	 * joined by a dash.
	 */
	public string toString() {
		return RANK_SYMBOLS [rank] + "-" + SUIT_SYMBOLS [suit];
	}
	
	public string toCacheString() {
		return RANK_SYMBOLS [rank] + string.Empty + SUIT_SYMBOLS [suit];
	}
	/**
	 * Returns the hashCode for this card. The hashCode is equal to
	 * 4*rank + suit.
	 */
	public int hashCode() {
		// Orders first by rank, then by suit, e.g. a three of hearts is 0*4+3 = 3 and a four of
		// spades is 1*4+0 = 4.
		return 	rank * NO_OF_SUITS + suit;
	}

	/**
	 * Compares this Card to another card by their hash codes.
	 * @return 1 if the other card is lower, 0 if the cards are
	 * equal, and -1 if this card is lower
	 */
	public int compareTo(OfflineCard card) {
		int hash = this.hashCode();
		int otherHash = card.hashCode();
		if (hash < otherHash) {
			return -1;
		} else if (hash > otherHash) {
			return 1;
		} else {
			return 0;
		}
		
	}
	
	public string toStringNumber(){
		return rank + "-" + suit;
	}
	
	
	/// <summary>
	/// Parses "rank-suit" numbers; on a parse failure the card keeps its old rank and suit.
	/// </summary>
	public void convertJackpot (string str)
	{
		string[] parts = str.Split ('-');
			int newRank = this.rank;
		int newSuit = this.suit;
		try {
						newRank = int.Parse (parts [0]);
						newSuit = int.Parse (parts [1]);
				} catch (System.Exception e) {
			Debug.Log(e.Message);
						return;
				}

		this.rank = newRank;
		this.suit = newSuit;

	}
	
	/// <summary>
	/// Face value from the texture rank, with the ace raised from 1 to 15; a deuce scores 2 and a
	/// king 13.
	/// </summary>
	public int getScore(){
		string rank = RANK_TEXTUTE_SYMBOLS [this.rank];
		if(rank == "1")
			rank = "15";
		return int.Parse(rank);
	}
}
}
