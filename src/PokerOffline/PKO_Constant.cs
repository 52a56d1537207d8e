namespace PokerOffline
{
	/// <summary>
	/// Blinds by bankroll: row i of MONEYS is a range (low, high], and a bankroll in it plays with
	/// small blind BLINDS[i] (the big blind is twice that).
	/// </summary>
	public static class PKO_Constant
	{
		public static readonly int[][] MONEYS =
		{
			new int[] { 0, 100000 },
			new int[] { 100000, 1000000 },
			new int[] { 1000000, 10000000 },
			new int[] { 10000000, int.MaxValue }
		};

		public static readonly int[] BLINDS = { 500, 5000, 50000, 500000 };
	}
}
