/*
 * Animates the deal at the start of a hand. Run starts the DealCard coroutine on the game scene,
 * which returns held cards to the deck and walks the room's players in local-position order. Each
 * seat's grid gets cardCount card backs, and only seat 0's cards get faces, from the response's
 * deckArray. When the animation is forced, CompeleteDotween sets a flag so the remaining cards are
 * skipped and the grids snap into place instead of moving; onNormalComplete is then not called.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities;
using System.Collections.Generic;
using System;

namespace Sam
{
	public class SAMDealCardAnimation : SAMBaseAnimation
	{
		private bool _isForceComplete;
		List<int> _positionList;

		public SAMDealCardAnimation (SAMDealCardResponse dealCardResponse, Context.OnDeletegateNone onComplete, Context.OnDeletegateNone onForceComplete)
		{
			baseResponse = dealCardResponse;
			_positionList = SAMRoomUtils.GetPlayerLocalPosition();
			onNormalComplete = onComplete;
			this.onForceComplete = onForceComplete;
		}
		#region implemented abstract members of CasinoNormalAnimation

		override public void Run ()
		{
			samGameScene.StartCoroutine(DealCard());
		}

		private IEnumerator DealCard ()
		{
			Debug.Log("joined room: "+ RoomUtils.JoinedRoom.Id);
			int chip = Context.GetMinRoomChipByGroup(Context.currentGroupIndex);

			// Seat 0's grid stays unsorted while cards arrive, so they keep the order dealt;
			// Custom sorting is restored once dealing ends.
			samCardController.SetCardContainerSorting(0, UIGrid.Sorting.None);
			samCardController.SetDeckActive(true);
			samCardController.MoveHoldCardToDeck();
			samCardController.ResetDeckCards();
			List<User> userList = RoomUtils.GetPlayerList();
			// Sorting by local position deals seat by seat, starting at seat 0.
			userList.Sort(delegate (User user1, User user2) {
				return SAMUserUtils.GetLocalPosition(user1) - SAMUserUtils.GetLocalPosition(user2);
			});
			foreach(var user in userList)
			{
				int cardCount = SAMUserUtils.GetCardCount(user);
				int localPosition = SAMUserUtils.GetLocalPosition(user);
				for(int i = 0 ; i < cardCount ; i ++)
				{
					if(!_isForceComplete)
					{
						SAMCard card = samCardController.GetBackCardFromDeck().GetComponent<SAMCard>();
						if (localPosition == 0)
						{
							card.SetCard((baseResponse as SAMDealCardResponse).deckArray[i]);
							card.SetDepth(i);
						}
						samCardController.AddToCardContainerGrid(localPosition, card);
						MusicManager.instance.PlaySound(CasinoAudioClipName.soundDealCard);
						// Each card takes 0.1 s, so ten cards to each of four seats take about 4
						// s.
						yield return new WaitForSeconds(0.1f);
					}
				}
				if (user.IsItMe)
				{
					samCardController.RepositionCardContainer(0);
					samParticleController.PlayLightBox();
				}
			}

			samCardController.SetCardContainerSorting(0, UIGrid.Sorting.Custom);
			if(!_isForceComplete)
			{
				yield return new WaitForSeconds(0.5f);

				samCardController.RepositionCardContainer(0);
				foreach (int otherIndex in _positionList)
				{
					samCardController.RepositionCardContainer(otherIndex);
				}

				// Waiting for the grid move time lets the cards finish flying before
				// onNormalComplete runs.
				float flyTime = UICasinoGrid.moveTime;
				samCardController.SetDeckActive(false);
				yield return new WaitForSeconds(flyTime);
				if(onNormalComplete != null)
				{
					onNormalComplete();
				}
			}
			else
			{
				samCardController.ForceRepositionCardContainer(0);
				foreach (int otherIndex in _positionList)
				{
					samCardController.ForceRepositionCardContainer(otherIndex);
				}
			}
			// The deck is hidden on both the normal and the forced path.
			samCardController.SetDeckActive(false);
		}
		
		protected override void CompeleteDotween ()
		{
			_isForceComplete = true;
			DG.Tweening.DOTween.CompleteAll();
		}

		#endregion
	}
}
