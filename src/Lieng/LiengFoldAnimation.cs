namespace Lieng
{
	/// <summary>
	/// The folded hand is dimmed with "Fold" at the seat, the countdown stops (the response leaves
	/// it running) and the turn passes on. It completes at once.
	/// </summary>
	public class LiengFoldAnimation : LiengBaseAnimation
	{
		public LiengFoldAnimation(LiengFoldResponse foldResponse, Context.OnDeletegateNone onComplete, Context.OnDeletegateNone onForceComplete)
		{
			this.baseResponse = foldResponse;
			this.onNormalComplete = onComplete;
			this.onForceComplete = onForceComplete;
		}

		public override void Run()
		{
			LiengFoldResponse response = (LiengFoldResponse)baseResponse;
			liengAvatarController.StopThinking("Fold");
			liengCardController.FoldCard(response.localPosition);
			liengAvatarController.ShowTooltip(response.localPosition, LiengLanguage.FOLD);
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
