using UnityEngine;

namespace PokerOffline
{
	/// <summary>
	/// The deck of Cards and the card views: face-down cards from the prefab go into the five seat
	/// grids.
	/// </summary>
	public class PKO_CardController : MonoBehaviour
	{
		public GameObject cardPrefab;
		public UIGrid[] cardContainerGrids;
		Card[] cards = new Card[0];

		public void CreatCards()
		{
			cards = new Card[Card.SUITS.Length * Card.RANKS.Length];
			int n = 0;
			foreach (char suit in Card.SUITS)
			{
				foreach (char rank in Card.RANKS)
				{
					cards[n++] = new Card(rank.ToString() + suit);
				}
			}
		}

		public void EmptyCards()
		{
			cards = new Card[0];
		}

		public Card[] getCards()
		{
			return cards;
		}

		public void shuffle()
		{
			for (int i = cards.Length - 1; i > 0; i--)
			{
				int j = Random.Range(0, i + 1);
				Card card = cards[i];
				cards[i] = cards[j];
				cards[j] = card;
			}
		}

		public GameObject GetBackCardFromDeck()
		{
			GameObject card = Instantiate(cardPrefab);
			card.SetActive(true);
			return card;
		}

		public void AddToCardContainerGrid(int seat, PKO_Card card)
		{
			cardContainerGrids[seat].AddChild(card.transform);
		}

		public void RepositionCardContainer(int seat)
		{
			cardContainerGrids[seat].Reposition();
		}
	}
}
