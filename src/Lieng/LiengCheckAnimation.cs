namespace Lieng
{
	/// <summary>
	/// "Check" at the seat, then the turn passes on. Nothing moves, so it completes at once.
	/// </summary>
	public class LiengCheckAnimation : LiengBaseAnimation
	{
		public LiengCheckAnimation(LiengCheckResponse checkResponse, Context.OnDeletegateNone onComplete, Context.OnDeletegateNone onForceComplete)
		{
			this.baseResponse = checkResponse;
			this.onNormalComplete = onComplete;
			this.onForceComplete = onForceComplete;
		}

		public override void Run()
		{
			LiengCheckResponse response = (LiengCheckResponse)baseResponse;
			liengAvatarController.ShowTooltip(response.localPosition, LiengLanguage.CHECK);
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
