/*
 * Manages Lieng card visuals through a shared deck container and one container per local seat,
 * with index 0 holding the local player's hand. Cards are recycled: GetBackCardFromDeck takes the
 * first deck card and creates a new one only when the deck is empty, and the Move methods send
 * hands back to the deck. RepaintCard rebuilds the table from room state in a fixed order. First
 * every hand returns to the deck and the deck is repositioned. Then the local hand is dealt
 * face-up from the player's card property, three face-down cards go to each other seated user, and
 * the deck is switched off.
 */
using System.Collections.Generic;
using Casino;
using Casino.Utilities;
using Sfs2X.Entities;
using UnityEngine;

namespace Lieng
{
	public class LiengCardController : CasinoCardController
	{
		private GameScene _liengGameScene;
		
		public LiengCardController()
		{

		}
		
		protected override GameScene GameScene
		{
			get
			{
				if(_liengGameScene == null)
				{
					_liengGameScene = GetComponent<LiengGameScene>();
				}
				return _liengGameScene;
			}
		}
		
		public void Init36Card()
		{
			// This fills the deck with 36 face-down cards, which later draws reuse before any new
			// card is created.
			for (int i=0; i<36; i++)
			{
				deckContainerScript.AddBackCard(cardPrefab, OnPressCard);
			}
		}
		
		public GameObject GetBackCardFromDeck()
        {			
			GameObject card = deckContainerScript.GetCard(0);
            // A null first card means the deck is empty, so a new back card is created with
            // AddBackCard.
            if (card == null)
            {           
                card = deckContainerScript.AddBackCard(cardPrefab, OnPressCard);
            }
            else 
			{
				// A reused card may still show its face or be dimmed from the last hand, so it is
				// turned back and its Sprite child set fully opaque.
				card.GetComponent<LiengCard>().FlipBack();
                card.transform.FindChild("Sprite").GetComponent<UISprite>().alpha = 1f;
            }
            return card;
        }

        /// <summary>
        /// Works like the overload above but draws from the given grid. It sets alpha on the card's
        /// own UISprite, for new and reused cards alike.
        /// </summary>
        public GameObject GetBackCardFromDeck(UILiengGrid containerScript)
        {
            GameObject card = containerScript.GetCard(0);
            if (card == null)
            {
				card = containerScript.AddBackCard(cardPrefab, OnPressCard);
            }
            else
            {
                card.GetComponent<LiengCard>().FlipBack();
            }
            card.GetComponent<UISprite>().alpha = 1f;
            return card;
        }

        public void PlayCards(List<LiengCard> cardList)
        {

        }

        public void PlayCards(int posiotionIndex, string selectedCard)
        {

        }

        public void FlipCards(int posiotionIndex)
        {
            // A negative position is a user without a seat and is ignored.
            if (posiotionIndex < 0) return;
            foreach (LiengCard card in cardContainerScripts[posiotionIndex].GetCardList())
            {
                card.FlipCard();
            }
        }
		
		
		/// <summary>
		/// Card i of the container gets Cards[i] in container order. Cards must have at least as
		/// many entries as the container has cards: three cards with a two-entry array throw on the
		/// third, and extra entries are ignored.
		/// </summary>
		public void setCards(int posiotionIndex, string[] Cards)
        {
			for (int i = 0; i < cardContainerScripts[posiotionIndex].GetCardList().Count; i++)
			{
				LiengCard liengCard = (LiengCard)cardContainerScripts[posiotionIndex].GetCardList()[i];
				liengCard.SetCard(Cards[i]);
			}
        }

        public void SetOpenCards(int posiotionIndex, string[] Cards)
        {
            // This pairs cards with entries the same way as setCards, but calls SetOpenCard.
            for (int i = 0; i < cardContainerScripts[posiotionIndex].GetCardList().Count; i++)
            {
                LiengCard liengCard = (LiengCard)cardContainerScripts[posiotionIndex].GetCardList()[i];
                liengCard.SetOpenCard(Cards[i]);
            }
        }
        
        
        public void FlipAllCards()
        {
            for (int i=0; i<cardContainerScripts.Length; i++)
            {
                foreach (LiengCard card in cardContainerScripts[i].GetCardList())
                {
                    card.FlipCard();
                }
            }
        }
        
        public override void RemoveCardOnLeaveRoom(int _pos)
        {
            // With fewer than two players left, every seat is emptied; otherwise only the leaving
            // seat is.
            if (RoomUtils.GetPlayerCount() < 2)
            {
                for (int i=0; i< cardContainerScripts.Length; i++)
                {
                    cardContainerScripts[i].RemoveAllChild();
                }
            }
            else if (_pos > -1)
            {
                // A leaving user without a seat (-1) removes nothing.
                cardContainerScripts[_pos].RemoveAllChild();
            }
        }
        
        public void DestroyAllCard()
        {
            for (int i=0; i<cardContainerScripts.Length; i++)
            {
                cardContainerScripts[i].RemoveAllChild();
            }
        }

        public void DestroyCard(int _pos)
        {
            // There is no bounds check: a negative or too-large position throws.
            cardContainerScripts[_pos].RemoveAllChild();
        }
        
        public void OnPressCard(CasinoCard casinoCard, bool isPressed)
        {

        }

        public List<LiengCard> GetCardList(int index)
        {
            // The container at this index must be a UILiengGrid, or the cast throws.
            return ((UILiengGrid)cardContainerScripts[index]).GetCardList();
        }

        public void FoldCard(int _localPosition)
        {
            // Positions out of range, including -1, are ignored.
            if(_localPosition < cardContainerScripts.Length && _localPosition >= 0)
            {
                foreach (CasinoCard casinoCard in cardContainerScripts[_localPosition].GetCardList())
                {
                    // A folded hand is marked by setting each card's first child sprite to half
                    // alpha.
                    casinoCard.transform.GetChild(0).GetComponent<UISprite>().alpha = .5f;
                    Debug.Log("<color=green>CARD NAME: </color>"+casinoCard.name + "=======<color=yellow>CHILD NAME: </color>" + casinoCard.transform.GetChild(0).GetComponent<UISprite>().spriteName);
                }
            }
        }

        public bool ResetPressedCards()
        {
			return true;
        }
        
        public void ResetDeckCards()
        {
            List<LiengCard> listCard = ((UILiengGrid)deckContainerScript).GetCardList();
            // Depths are given in list order from 1, so three deck cards get 1, 2 and 3.
            int depth = 1;
            foreach (LiengCard card in listCard)
            {
                card.FlipBack();
                card.SetDepth(depth++);
            }
            deckContainerScript.Reposition();
        }
        
        public void MoveHistoryCardToDeck()
        {
            //Sap xep lai vi tri
            deckContainerScript.Reposition();
        }
        
        public void MoveHoldCardToDeck()
        {
			Debug.Log("MoveHoldCardToDeck");
			
            for (int i = 0; i < cardContainerScripts.Length; i++)
            {
                // Each seat's cards move into the deck, which makes them available again to
                // GetBackCardFromDeck.
                cardContainerScripts[i].MoveToOtherGrid(deckContainerScript);
            }
        }

        public void MoveHoldCardToDeck(int localPosition)
        {
			Debug.Log("MoveHoldCardToDeck  localPosition:" + localPosition);

            if(localPosition >= 0)
            {
                cardContainerScripts[localPosition].MoveToOtherGrid(deckContainerScript);
            }
        }
        
        public void RepaintMeHoldCard()
        {
			string listCardProperties = LiengUserUtils.GetListCardProperties(SmartFoxConnection.Connection.MySelf);
			
			// An empty or missing card property means the local player holds no cards, so nothing
			// is dealt.
			if(string.IsNullOrEmpty(listCardProperties)) return;
			// The property holds card names separated by '-': three names give three cards.
			string[] cards = listCardProperties.Split('-');
			
			for(int i = 0; i < cards.Length; i++)
			{
				LiengCard card = GetBackCardFromDeck().GetComponent<LiengCard>();
				card.SetCard(cards[i]);
				// Depth here counts from 0 in dealing order.
				card.SetDepth(i);
				cardContainerScripts[0].AddAsparent(card);
			}
        }
        
        public void RepaintOtherHoldCard()
        {
            List<User> users = LiengRoomUtils.GetUserList();
            if (users != null)
            {
				int localPosition = 0;
				int maxCards = 0;
                for (int i = 0; i < users.Count; i++)
                {
					if(!users[i].IsItMe)
					{
						localPosition = LiengUserUtils.GetLocalPosition(users[i]);
						// Each other user gets three face-down cards. A user without a seat (-1)
						// goes through the loop but gets none.
						for(int j = 0; j < 3; j++)
						{
							if(localPosition > -1) 
							{
								LiengCard card = GetBackCardFromDeck().GetComponent <LiengCard>();
								//Dua mo xuong cardContainerScripts
								cardContainerScripts[localPosition].AddToGrid(card);
							}
						}
					}
				}
				
				// All containers are repositioned once after every card has been added.
				for (int i=0; i < cardContainerScripts.Length; i++)
				{
					cardContainerScripts[i].ForceReposition();
				}
            }
        }
    
        public override void RepaintCard(string debug)
        {
			// Hands must go back to the deck before the repaints below draw from it, so existing
			// cards are reused.
			MoveHoldCardToDeck();
			MoveHistoryCardToDeck();
			RepaintMeHoldCard();
			RepaintOtherHoldCard();
			SetDeckActive(false);
        }
	}
}
