using UnityEngine;

namespace PokerOffline
{
	/// <summary>
	/// A card's view: lands face down (the prefab's back sprite) and shows its face when flipped.
	/// </summary>
	public class PKO_Card : MonoBehaviour
	{
		public UISprite sprite;
		public Card card;
		string rankSuit;

		public void SetCard(string rankSuit)
		{
			this.rankSuit = rankSuit;
		}

		public void SetDepth(int depth)
		{
			sprite.depth = depth;
		}

		public void FlipCard()
		{
			sprite.spriteName = rankSuit;
		}
	}
}
