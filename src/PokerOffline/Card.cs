namespace PokerOffline
{
	/// <summary>
	/// A poker card, made from and written as its two-character code: rank then suit, e.g. "As",
	/// "Td", "2c". Ranks run from 2 (low) to A (high).
	/// </summary>
	public class Card
	{
		public const string RANKS = "23456789TJQKA";
		public const string SUITS = "scdh";

		/// <summary>2 to 14 (J 11, Q 12, K 13, A 14).</summary>
		public readonly int Rank;
		public readonly char Suit;

		public Card(string code)
		{
			if (code == null || code.Length != 2 || RANKS.IndexOf(code[0]) < 0 || SUITS.IndexOf(code[1]) < 0)
			{
				throw new System.ArgumentException("Not a card code: " + code);
			}
			Rank = RANKS.IndexOf(code[0]) + 2;
			Suit = code[1];
		}

		public string toString()
		{
			return RANKS[Rank - 2].ToString() + Suit;
		}
	}
}
