using System.Collections;
using Casino;
using DG.Tweening;
using UnityEngine;

namespace Lieng
{
	/// <summary>
	/// The stacks go to the pot and every hand in the result is turned up with its rank below the
	/// seat; then the pot flies to the winner, "+N" / "-N" show at the seats and the balances are
	/// redrawn. Forced, it stops and the response's force callback clears the table.
	/// </summary>
	public class LiengEndGameAnimation : LiengBaseAnimation
	{
		bool _isForceComplete;

		public LiengEndGameAnimation(LiengEndGameResponse endGameResponse, Context.OnDeletegateNone onComplete, Context.OnDeletegateNone onForceComplete)
		{
			this.baseResponse = endGameResponse;
			this.onNormalComplete = onComplete;
			this.onForceComplete = onForceComplete;
		}

		private LiengEndGameResponse _endGameResponse { get { return (LiengEndGameResponse)baseResponse; } }

		public override void Run()
		{
			liengGameScene.StartCoroutine(EndGameCoroutine());
		}

		private IEnumerator EndGameCoroutine()
		{
			LiengEndGameResponse result = _endGameResponse;
			MusicManager.instance.PlaySound(CasinoAudioClipName.soundReadyForNextGame);
			liengGameScene.EnableFunctionButton(false);
			liengAvatarController.StopThinking("EndGameAnimation");
			liengChipController.MoveAllChipToPot();
			ShowHand(result.positionOfWinner, result.cardOfWiner, result.winRankCard);
			for (int i = 0; i < result.positionOfLoserList.Count; i++)
			{
				ShowHand(result.positionOfLoserList[i], result.cardOflose[i], result.rankCardOfLoserList[i]);
			}

			yield return new WaitForSeconds(LiengConstant.DELAY_CHIP_TIME);
			if (_isForceComplete)
			{
				yield break;
			}

			float flyTextTime = 0f;
			if (result.positionOfWinner > -1)
			{
				MusicManager.instance.PlaySound(CasinoAudioClipName.soundMoveWinnerChip);
				liengChipController.ResetPot();
				liengChipController.ReturnWinChip(liengAvatarController.GetAvatarPosition(result.positionOfWinner));
				flyTextTime = liengAvatarController.FlyText(result.positionOfWinner, "+" + Joker2XUtils.FormatChip(result.winChip).Replace("$", string.Empty));
				liengAvatarController.UpdateUserInfo(result.positionOfWinner);
			}
			for (int i = 0; i < result.positionOfLoserList.Count; i++)
			{
				liengAvatarController.FlyTextGrey(result.positionOfLoserList[i], "-" + Joker2XUtils.FormatChip(System.Math.Abs(result.loseChipList[i])).Replace("$", string.Empty));
				liengAvatarController.UpdateUserInfo(result.positionOfLoserList[i]);
			}

			yield return new WaitForSeconds(System.Math.Max(flyTextTime, LiengConstant.WIN_CHIP_TIME) + LiengConstant.END_GAME_WAIT_FOR_ANIMATION_TIME);
			if (_isForceComplete)
			{
				yield break;
			}
			if (onNormalComplete != null)
			{
				onNormalComplete();
			}
		}

		/// <summary>
		/// Turns a seat's hand up as the result gives it ("As-Kd-2c") and shows its rank text.
		/// </summary>
		private void ShowHand(int localPosition, string cards, string rank)
		{
			if (localPosition < 0 || string.IsNullOrEmpty(cards))
			{
				return;
			}
			liengCardController.setCards(localPosition, cards.Split('-'));
			liengCardController.FlipCards(localPosition);
			liengAvatarController.ShowTextBelow(localPosition, LiengLanguage.GetSuitCard(rank));
		}

		protected override void CompeleteDotween()
		{
			_isForceComplete = true;
			DOTween.CompleteAll();
		}
	}
}
