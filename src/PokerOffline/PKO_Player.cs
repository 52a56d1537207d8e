namespace PokerOffline
{
	/// <summary>
	/// A seat's player: name, money, seat position, last action (-1 for none) and hand.
	/// </summary>
	public class PKO_Player
	{
		public string Name { get; set; }
		public int Money { get; set; }
		public int Position { get; set; }
		public int Action { get; set; }
		public PKO_Hand playerHand = new PKO_Hand();

		public PKO_Player()
		{
		}

		public PKO_Player(string name, int money, int position, int action)
		{
			Name = name;
			Money = money;
			Position = position;
			Action = action;
		}
	}
}
