using System.Collections;
using System.Collections.Generic;
using Casino;
using DG.Tweening;
using Sfs2X.Entities;
using UnityEngine;

namespace Lieng
{
	/// <summary>
	/// Deals three face-down cards to each player from the deck, one per seat in turn from the
	/// dealer, 0.1 s apart; my own cards carry the faces from the message for the flip. Forced,
	/// it stops dealing and the response's force callback repaints the hands.
	/// </summary>
	public class LiengDealCardAnimation : LiengBaseAnimation
	{
		bool _isForceComplete;

		public LiengDealCardAnimation(LiengDealCardResponse dealCardResponse, Context.OnDeletegateNone onComplete, Context.OnDeletegateNone onForceComplete)
		{
			this.baseResponse = dealCardResponse;
			this.onNormalComplete = onComplete;
			this.onForceComplete = onForceComplete;
		}

		public override void Run()
		{
			liengGameScene.StartCoroutine(DealCard());
		}

		private IEnumerator DealCard()
		{
			liengCardController.SetDeckActive(true);
			string[] myCards = LiengUserUtils.GetListCardProperties(SmartFoxConnection.Connection.MySelf).Split('-');
			int dealerPosition = LiengUserUtils.GetLocalPosition(LiengRoomUtils.GetDealer());
			List<User> userList = CasinoRoomUtils.GetSortUserList(dealerPosition, LiengConstant.TOTAL_POSITION);
			for (int i = 0; i < 3; i++)
			{
				foreach (User user in userList)
				{
					int localPosition = LiengUserUtils.GetLocalPosition(user);
					if (_isForceComplete)
					{
						yield break;
					}
					if (localPosition < 0)
					{
						continue;
					}
					LiengCard card = liengCardController.GetBackCardFromDeck().GetComponent<LiengCard>();
					if (user.IsItMe && i < myCards.Length)
					{
						card.SetCard(myCards[i]);
					}
					card.SetDepth(i);
					liengCardController.AddToCardContainerGrid(localPosition, card);
					MusicManager.instance.PlaySound(CasinoAudioClipName.soundDealCard);
					yield return new WaitForSeconds(LiengConstant.DEAL_CARD_TIME);
				}
			}

			yield return new WaitForSeconds(UICasinoGrid.moveTime);
			if (_isForceComplete)
			{
				yield break;
			}
			liengCardController.SetDeckActive(false);
			if (onNormalComplete != null)
			{
				onNormalComplete();
			}
		}

		protected override void CompeleteDotween()
		{
			_isForceComplete = true;
			DOTween.CompleteAll();
		}
	}
}
