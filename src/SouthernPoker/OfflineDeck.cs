using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/**
 * A Deck of cards. By default there are 52 cards in a deck.
 */
namespace SouthernPoker
{
	/// <summary>
	/// Fixed set of 52 card objects dealt in order from nextCardIndex.
	/// </summary>
	public class OfflineDeck
	{
		public const int NO_OF_CARDS = 52;
		
		// Seeded from UnityEngine.Random, so a run with a seeded Random deals the same cards.
		private System.Random random = new System.Random(UnityEngine.Random.Range(0, int.MaxValue));
		
		private OfflineCard[] cards;
		private int nextCardIndex = 0;
		
		public OfflineDeck (OfflineTable table)
		{
			cards = new OfflineCard[NO_OF_CARDS];
			int count = 0;
			// Build order runs from hearts down to spades and deuce down to three; shuffle changes
			// this order, reset does not.
			for (int i = OfflineCard.HEARTS; i >= OfflineCard.SPADES; i--)
			{
				for (int j = OfflineCard.DEUCE; j >= OfflineCard.THREE; j--)
				{
					OfflineCard card = (OfflineCard)GameObject.Instantiate(table.CardPref, Vector3.zero, Quaternion.identity);
					card.init (table.potObject.transform, i, j);
					cards[count++] = card;
				}
			}
		}
		
		/// <summary>
		/// Shuffle the deck.
		/// </summary>
		public void shuffle ()
		{			
			// Swaps each slot with any random slot, then restarts dealing from the top.
			for(int i = 0; i < NO_OF_CARDS; i++)
			{
				int rnd = random.Next(NO_OF_CARDS);
				OfflineCard temp = cards[i];
				cards[i] = cards[rnd];
				cards[rnd] = temp;
			}
			nextCardIndex = 0;
		}
		public void resetCard(){
			foreach(OfflineCard card in cards){
				card.reset();				
			}
			Debug.Log ("Deck resetCard() -size: " + cards.Length);
		}
		/// <summary>
		/// Reset the deck to the state it had when it was created.
		/// </summary>
		public void reset ()
		{
			nextCardIndex = 0;
		}
		
		/// <summary>
		/// Deal the next card in the deck
		/// </summary>
		/// <returns>
		/// The dealt Card; throws if the deck is empty
		/// </returns>
		public OfflineCard deal()
		{
			// Throws once all 52 cards have been dealt.
			if(nextCardIndex >= NO_OF_CARDS)
			{
				throw new InvalidOperationException("No cards left in deck");
			}
			return cards[nextCardIndex++];
		}
		
		public List<OfflineCard> deal(int noOfCards)
		{
			if(noOfCards < 1)
			{
				throw new InvalidOperationException("noOfCards < 1");
			}
			
			// All-or-nothing: if too few cards remain, nothing is dealt.
			if (nextCardIndex + noOfCards > NO_OF_CARDS)
			{
				throw new InvalidOperationException("No cards left in deck");
			}
			List<OfflineCard> list = new List<OfflineCard>();
			for(int i = 0; i < noOfCards; i++){
				list.Add(cards[nextCardIndex++]);
			}
			return list;
		}
		
		/// <summary>
		/// In some cases game need to deal specific card to player
		/// This method returns that card, or null if it is not left in the deck
		/// </summary>
		/// <param name="rank">Rank.</param>
		/// <param name="suit">Suit.</param>
		public OfflineCard deal(int rank, int suit)
		{
			if(nextCardIndex + 1 > NO_OF_CARDS)
			{
				throw new InvalidOperationException("No cards left in deck");
			}
			
			OfflineCard card = null;
			int index = -1;
			// Only undealt cards are searched; the found card is swapped to the front so dealing
			// stays sequential.
			for(int i = nextCardIndex; i < NO_OF_CARDS; i++)
			{
				if(cards[i].getRank() == rank && cards[i].getSuit() == suit)
				{
					index = i;
					break;
				}
			}
			if(index != -1)
			{
				if(index != nextCardIndex)
				{
					OfflineCard temp = cards[nextCardIndex];
					cards[nextCardIndex] = cards[index];
					cards[index] = temp;
				}
				card = this.deal ();
			}
			
			return card;
		}
		
		/// <summary>
		/// Get the card deck to a String.
		/// </summary>
		/// <returns>
		/// A String representation of the deck.
		/// </returns>
		public string toString ()
		{
			StringBuilder s = new StringBuilder ();
			foreach (OfflineCard card in cards)
			{
				s.Append(card.toString());
				s.Append(' ');
			}
			return s.ToString().Trim();
		}
		
		public OfflineCard[] getCards ()
		{
			return this.cards;
		}
		
		public int getNextCardIndex ()
		{
			return this.nextCardIndex;
		}
		
		/// <summary>
		/// Set next card index
		/// Mainly used when initialize game from cached data
		/// </summary>
		/// <param name="nextCardIndex">Next card index.</param>
		public void setNextCardIndex (int nextCardIndex)
		{
			// Index 51 or more is rejected, so at least two cards must remain after a restored
			// index.
			if(nextCardIndex + 1 >= NO_OF_CARDS)
			{
				throw new InvalidOperationException("No cards left in deck");
			}
			this.nextCardIndex = nextCardIndex;
		}
	}
}
