/*
 * Manages BaCay cards, which move between a shared deck grid and one grid per seat, with seat 0 as
 * the local player. RepaintCard rebuilds the table from server state: it sends every held card
 * back to the deck, then deals again from the '-' separated card list stored on each user.
 * Pressing a face-down card flips it and counts it toward a limit of three.
 */
using UnityEngine;
using System.Collections.Generic;
using Casino;
using Sfs2X.Entities;

namespace BaCay{
	public class BCCardController : CasinoCardController {
		
		BCGameScene _bcGameScene;
		
		protected override GameScene GameScene {
			get {
				if(_bcGameScene == null)
				{
					_bcGameScene = GetComponent<BCGameScene>();
				}
				return _bcGameScene;
			}
		}
		
		public void Init36Card(){
			for(int i =0;i<36; i++){
				deckContainerScript.AddBackCard(cardPrefab, OnPressCard);
			}
		}
		
		/// <summary>
		/// Reuses the card at deck index 0, turned face down, or creates a new back card when the
		/// deck is empty.
		/// </summary>
		public GameObject GetBackCardFromDeck(){
			GameObject card = deckContainerScript.GetCard (0);
			if(card == null)
			{			
				card =	deckContainerScript.AddBackCard(cardPrefab, OnPressCard);
			}
			else
			{
				card.GetComponent<BCCard>().FlipBack();
			}
			return card;
		}
		
		public void FlipCards(int posiotionIndex){
			List<BCCard> lstCard = ((UIBCGrid)cardContainerScripts[posiotionIndex]).GetCardList();
			foreach(BCCard card in lstCard)
			{
				card.FlipCard();
			}
		}
		
		public void FlipAllCards(){
			for(int i = 0; i<cardContainerScripts.Length; i++)
			{
				List<BCCard> lstCard = ((UIBCGrid)cardContainerScripts[i]).GetCardList();
				foreach(BCCard card in lstCard)
				{
					card.FlipCard();
				}
			}
		}
		
		
		/// <summary>
		/// cardFliped is static, so every instance shares the count until resetFlipedCard. Only a
		/// card whose isSelected is false is flipped and counted. When the count reaches exactly 3,
		/// the flip button is disabled.
		/// </summary>
		public void OnPressCard (CasinoCard casinoCard, bool isPressed) {
			if(isPressed == true)
			{
				BCCard bcCard = (BCCard)casinoCard;
				if(!bcCard.isSelected)
				{
					bcCard.FlipCard();
					cardFliped = cardFliped + 1;
				}
				if(cardFliped == 3)
				{
					((BCGameScene)GameScene).flipCardUIButton.isEnabled = false;
				}
			}
		}
		
		static int cardFliped = 0;
		public void resetFlipedCard()
		{
			cardFliped = 0;
		}
		
		public void ResetDeckCards(){
			List<BCCard> deckCards = ((UIBCGrid)deckContainerScript).GetCardList();
			// Depths 1, 2, 3 and so on follow the order of the deck list.
			int depth = 1;
			foreach(BCCard card in deckCards)
			{
				card.FlipBack();
				card.SetDepth(depth++);
			}
			deckContainerScript.Reposition();
		}
		
		public void MoveHistoryCardToDeck(){	
			deckContainerScript.Reposition();
		}
		
		public void MoveHoldCardToDeck(){
			foreach(UIBCGrid cardContainer in cardContainerScripts)
			{
				cardContainer.MoveToOtherGrid(deckContainerScript);
			}
		}
		
		public void MoveHoldCardToDeck(int localPosition){
			Debug.Log ("MoveHoldCardToDeck  localPosition:"+localPosition);
			if (localPosition >= 0) {
				cardContainerScripts [localPosition].MoveToOtherGrid (deckContainerScript);
			}
		}
		
		public void RepaintMeHoldCard(){
			string myListCard = BCUserUtils.GetListCard(SmartFoxConnection.Connection.MySelf);
			if(!string.IsNullOrEmpty(myListCard))
			{
				// Each card is drawn from the deck, given depth equal to its index and parented
				// under seat 0.
				string[] myCards = myListCard.Split('-');
				for(int i = 0; i<myCards.Length; i++)
				{
					BCCard backCard = GetBackCardFromDeck ().GetComponent<BCCard> ();
					backCard.SetCard (myCards[i]);
					backCard.SetDepth(i);
					cardContainerScripts[0].AddAsparent(backCard);		// posistion = 0: For me has parent
				}
			}	
		}
		
		/// <summary>
		/// Other users' cards go to their own seat grid and are skipped when the seat is -1. They
		/// turn face up only in WAITING or SHOW_DOWN, and every seat grid is then
		/// force-repositioned.
		/// </summary>
		public void RepaintOtherHoldCard(){
			List<User> userList = RoomUtils.GetUserList ();
			if(userList != null)
			{
				int localPosition = 0;
				for(int i = 0; i<userList.Count; i++)
				{
					if(userList[i].IsItMe == false)
					{
						localPosition = BCUserUtils.GetLocalPosition(userList[i]);
						string listCard = BCUserUtils.GetListCard(userList[i]);
						
						string[] cards = new string[0];
						if(!string.IsNullOrEmpty(listCard))
						{
							cards = listCard.Split('-');
						}
						for(int j = 0; j<cards.Length; j++)
						{
							if(localPosition > -1)
							{
								BCCard backCard = GetBackCardFromDeck ().GetComponent<BCCard> ();
								backCard.SetCard (cards[j]);
								cardContainerScripts[localPosition].AddToGrid(backCard);
								if(BCRoomUtils.GetRoomState () == BCGameSate.GameState.WAITING || BCRoomUtils.GetRoomState () == BCGameSate.GameState.SHOW_DOWN) {
									backCard.FlipCard ();
								}
							}
						}				
					}				
				}	
				for(int i = 0; i<cardContainerScripts.Length; i++)
				{
					cardContainerScripts[i].ForceReposition();
				}
			}
		}
		
		/// <summary>
		/// Order matters here: held cards go back to the deck first, so the redeal draws them from
		/// there.
		/// </summary>
		public override     void     RepaintCard     (string debug){
			MoveHoldCardToDeck();
			MoveHistoryCardToDeck();
			RepaintMeHoldCard ();
			RepaintOtherHoldCard ();
			SetDeckActive(false);
		}
		
		public		override	void				RemoveCardOnLeaveRoom			(int position)
		{
			MoveHoldCardToDeck(position);
			((BCGameScene)GameScene).ChipController.GetContainer(position).SetEmpty();			
		}
		
		public void RemoveHighLightCards(){			
			List<CasinoCard> lstDeckCards = deckContainerScript.GetCardList();
			for(int i=0; i<lstDeckCards.Count; i++){
				BCCard oneCard = (BCCard)lstDeckCards[i];
				oneCard.RemoveHighLight();
			}
		}
		
		public void HighLight(){
			for(int i = 0; i< GetCardContainer(0).GetCardList().Count; i++){
				((BCCard)GetCardContainer(0).GetCardList()[i]).HighLight();
			}
		}
	}
}
