using System.Collections;
using Casino;
using DG.Tweening;
using Sfs2X.Entities;
using UnityEngine;

namespace Lieng
{
	/// <summary>
	/// The ante: every player's stack is set to the room bet and its chips fly in from the avatar,
	/// then all stacks move into the pot. Forced, the chips go straight to the pot.
	/// </summary>
	public class LiengRaiseTimeChipAnimation : LiengBaseAnimation
	{
		bool _isForceComplete;

		public LiengRaiseTimeChipAnimation(LiengRaiseTimeResponse raiseTimeResponse, Context.OnDeletegateNone onComplete, Context.OnDeletegateNone onForceComplete)
		{
			this.baseResponse = raiseTimeResponse;
			this.onNormalComplete = onComplete;
			this.onForceComplete = onForceComplete;
		}

		public override void Run()
		{
			liengAvatarController.RepaintDealer();
			int betChip = Context.GetBetRoomChipByGroup(Context.currentGroupIndex);
			foreach (User user in RoomUtils.GetPlayerList())
			{
				int localPosition = LiengUserUtils.GetLocalPosition(user);
				if (localPosition < 0)
				{
					continue;
				}
				liengChipController.SetChipValue(localPosition, betChip);
				liengChipController.RepaintChip(localPosition, false);
				liengChipController.GetContainer(localPosition).DoAnimationMoveChip(liengAvatarController.GetTransform(localPosition).position);
			}
			liengGameScene.StartCoroutine(MoveToPot());
		}

		// Coroutine waits, not tween callbacks: another animation's DOTween.CompleteAll skips those.
		private IEnumerator MoveToPot()
		{
			yield return new WaitForSeconds(UIChipGrid.moveTime + LiengConstant.POT_CHIP_TIME_DELAY);
			if (_isForceComplete)
			{
				yield break;
			}
			MusicManager.instance.PlaySound(CasinoAudioClipName.soundChipMoveToPot);
			liengChipController.MoveAllChipToPot();
			yield return new WaitForSeconds(UIChipGrid.moveTime + LiengConstant.POT_CHIP_TIME);
			if (!_isForceComplete && onNormalComplete != null)
			{
				onNormalComplete();
			}
		}

		protected override void CompeleteDotween()
		{
			_isForceComplete = true;
			DOTween.CompleteAll();
			liengChipController.MoveAllChipToPot();
			DOTween.CompleteAll();
		}
	}
}
