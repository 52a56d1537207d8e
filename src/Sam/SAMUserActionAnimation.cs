/*
 * Shows the cards a player has just played. The constructor splits cardActed on '-' into card
 * codes, and Run lays them out through DealCard. When DealCard reports a move time above 0, a
 * coroutine waits that long and then calls onNormalComplete. A time of 0 or less calls
 * onForceComplete at once. When the animation is forced, the containers and both history piles
 * snap into place.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities;
using static Context;
using Casino;
using Sfs2X.Entities.Data;
using DG.Tweening;

namespace Sam
{
	public class SAMUserActionAnimation : SAMBaseAnimation
	{
		private Sequence[] _sequence;
		private string[] _deckArray;
		private bool _isForceComplete;
		public SAMUserActionAnimation (SAMUserActionResponse userActionResponse, OnDeletegateNone onComplete, OnDeletegateNone onForceComplete)
		{
			baseResponse = userActionResponse;
			if (userActionResponse.cardActed != null)
			{
				_deckArray = userActionResponse.cardActed.Split('-');
			}
			onNormalComplete = onComplete;
			this.onForceComplete = onForceComplete;
		}
		#region implemented abstract members of CasinoNormalAnimation

		public override void Run ()
		{
			float moveCardTime = DealCard();
			if(moveCardTime > 0)
			{
				samGameScene.StartCoroutine(WaitForMoveCard(moveCardTime));
			}
			else
			{
				Debug.Log("===UserActionAnimation=====================" + onForceComplete);
				if(onForceComplete != null)
				{
					onForceComplete();
				}
			}
		}

		private IEnumerator WaitForMoveCard (float moveCardTime)
		{
			yield return new WaitForSeconds(moveCardTime);
			if(onNormalComplete != null)
			{
				onNormalComplete();
			}
		}

		private float DealCard ()
		{
			// If the controller already shows these cards, nothing is dealt and 0 is returned.
			if(samCardController.HasCards(_deckArray))
			{
				Debug.Log("===============Da ve roi");
				return 0;
			}
			MusicManager.instance.PlaySound(CasinoAudioClipName.soundDealCard); 
			List<SAMCard> samCardList = new List<SAMCard>();
			for (int i = 0 ; i < _deckArray.Length ; i ++)
			{
				// Each card back is taken from the acting seat's container and detached from its
				// parent, with its rotation cleared, before it gets its face.
				SAMCard card = samCardController.GetBackCardFromDeck(samGameScene.CardController.GetCardContainer((baseResponse as SAMUserActionResponse).localPosition)).GetComponent<SAMCard>();
				card.transform.parent = null;
				card.transform.localRotation = Quaternion.Euler(Vector3.zero);
				card.SetCard(_deckArray[i]);
				// Depth starts at 10, so played cards rank above cards with lower depth values.
				card.SetDepth(10+i);
				samCardList.Add(card);
			}
			samCardController.PlayCards(samCardList);
			// The played cards are evaluated and stored on the controller as the hand now on the
			// table.
			samCardController.EvalueResult = SAMHandEvaluator.getEvalueCard(samCardList);
			if(!_isForceComplete)
			{
				samGameScene.CardController.RepositionCardContainer((baseResponse as SAMUserActionResponse).localPosition);
			}
			else
			{
				samCardController.ForceRepositionCardContainer((baseResponse as SAMUserActionResponse).localPosition);
				samCardController.ForceRepositionHistory1Card();
				samCardController.ForceRepositionHistory2Card();
			}
			// The grid move time is returned and becomes the wait in WaitForMoveCard.
			return samGameScene.CardController.GetMoveCardTime();
		}

		protected override void CompeleteDotween ()
		{
			_isForceComplete = true;
			DOTween.CompleteAll();
		}

		#endregion
	}
}
