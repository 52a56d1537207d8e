using System.Collections.Generic;
using Casino;
using UnityEngine;

namespace Lieng
{
	/// <summary>
	/// The raised (or called) chips fly from the avatar into the seat's stack, "Raise N" or
	/// "Call" shows at the seat, and the turn passes on. The stack is credited when the chips
	/// land; the animation itself completes at once.
	/// </summary>
	public class LiengRaiseChipAnimation : LiengBaseAnimation
	{
		public LiengRaiseChipAnimation(LiengRaiseResponse raiseResponse, Context.OnDeletegateNone onComplete, Context.OnDeletegateNone onForceComplete)
		{
			this.baseResponse = raiseResponse;
			this.onNormalComplete = onComplete;
			this.onForceComplete = onForceComplete;
		}

		public override void Run()
		{
			LiengRaiseResponse response = (LiengRaiseResponse)baseResponse;
			int localPosition = response.localPosition;
			if (localPosition > -1 && response.raiseChip > 0)
			{
				MusicManager.instance.PlaySound(CasinoAudioClipName.soundChipMoveToPot);
				liengChipController.SetActive(localPosition, true);
				CasinoChipContainer container = liengChipController.GetContainer(localPosition);
				List<Transform> chips = container.GenerateChipAt(liengAvatarController.GetTransform(localPosition).position, response.raiseChip);
				container.AddChip(chips, response.raiseChip);
			}
			liengAvatarController.ShowTooltip(localPosition, response.isCalled ? LiengLanguage.CALL : LiengLanguage.RAISE + " " + response.raiseChip);
			liengAvatarController.UpdateUserInfo(localPosition);
			HandOver(response.nextUserLocalPosition, response.previousUserBetChip, response.betChip);
			if (onNormalComplete != null)
			{
				onNormalComplete();
			}
		}

		protected override void CompeleteDotween()
		{
		}
	}
}
