using System.Collections.Generic;

namespace PokerOffline
{
	/// <summary>
	/// The cards a player holds.
	/// </summary>
	public class PKO_Hand
	{
		public readonly List<Card> cards = new List<Card>();

		public void addCard(Card card)
		{
			cards.Add(card);
		}
	}
}
