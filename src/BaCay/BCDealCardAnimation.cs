/*
 * Plays the deal: cards leave the deck one at a time for each user, starting from the dealer's
 * seat, with a sound and a pause per card. CompeleteDotween raises _isForceComplete. The running
 * coroutine then skips the remaining cards and waits, and snaps the grids to their final layout.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Casino;
using Sfs2X.Entities;
  
namespace BaCay {
	public class BCDealCardAnimation : BCBaseAnimation {

		bool			_isForceComplete;
		List<int> 		_positionList;

		public BCDealCardAnimation (BCDealCardResponse dealCardResponse, Context.OnDeletegateNone onComplete, Context.OnDeletegateNone onForceComplete) {
			this.baseResponse = dealCardResponse;
			// The seat list is captured at construction and used for the final repositioning.
			this._positionList = BCRoomUtils.GetPlayerLocalPosition ();
			this.onNormalComplete 		= onComplete;
			this.onForceComplete 		= onForceComplete;
		}

		private IEnumerator DealCard(){
			if(!this._isForceComplete)
			{
				bcCardController.SetCardContainerSorting(0, UIGrid.Sorting.None);
				bcCardController.SetDeckActive(true);
				bcCardController.ResetDeckCards ();
			}
			int dealerPosition = BCUserUtils.GetLocalPosition (BCRoomUtils.GetDealer ());
			// The seat count is passed for ordering the user list around the dealer.
			List<User> userList = CasinoRoomUtils.GetSortUserList (dealerPosition, BCConstant.TOTAL_POSITION);
			foreach(User user in userList)
			{
				int cardCount 			= BCUserUtils.GetCardCount (user);
				int localPosition 		= BCUserUtils.GetLocalPosition (user);
				// cardCount must not exceed the number of split cards, or cards[i] throws.
				string[] cards 		= BCUserUtils.GetListCard (user).Split ('-');
				for(int i = 0; i<cardCount; i++)
				{
					if(!this._isForceComplete)
					{
						BCCard card = bcCardController.GetBackCardFromDeck ().GetComponent<BCCard>();
						card.SetCard (cards[i]);
						card.SetDepth(i);
						bcCardController.AddToCardContainerGrid (localPosition, card);
						MusicManager.instance.PlaySound(CasinoAudioClipName.soundDealCard);
						yield return new WaitForSeconds (BCConstant.DEAL_CARD_TIME);						
					}
				}
				if(!this._isForceComplete)
				{
					bcCardController.RepositionCardContainer(localPosition);
				}
			}

			if(!this._isForceComplete)
			{
				yield return new WaitForSeconds (0.5f);
				bcCardController.RepositionCardContainer (0);
				foreach(int otherIndex in _positionList)
				{
					bcCardController.RepositionCardContainer(otherIndex);
				}
				float flyTime = UICasinoGrid.moveTime;			
				bcCardController.SetDeckActive (false);
				// Waits for the grid move time so the cards land before completion is reported.
				yield return new WaitForSeconds(flyTime);

				// A forced completion during these waits has already fired its own callback.
				if(!this._isForceComplete && this.onNormalComplete!=null)
					this.onNormalComplete();
			}
			else
			{
				// The forced path snaps every grid into place and does not call onNormalComplete.
				bcCardController.ForceRepositionCardContainer (0);
				foreach(int otherIndex in _positionList)
				{
					bcCardController.ForceRepositionCardContainer(otherIndex);
				}
			}
			bcCardController.SetDeckActive (false);

		}

		protected override void CompeleteDotween(){
			_isForceComplete = true;
			DG.Tweening.DOTween.CompleteAll();
		}

		public override void Run () {
			bcGameScene.StartCoroutine(DealCard ());
		}
	}
}
