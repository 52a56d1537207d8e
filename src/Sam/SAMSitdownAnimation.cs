/*
 * Runs the seat rotation when a player sits down. The avatar container turns over 1.5 s and calls
 * onNormalComplete itself, and forcing completes every DOTween tween at once.
 */
using UnityEngine;
using static Context;
using DG.Tweening;

namespace Sam
{
	public class SAMSitdownAnimation : SAMBaseAnimation
	{
		private float _duration = 1.5f;

		public SAMSitdownAnimation (SAMSitdownResponse sitDownResponse, OnDeletegateNone onComplete, OnDeletegateNone onForceComplete)
		{
			baseResponse = sitDownResponse;
			onNormalComplete = onComplete;
			this.onForceComplete = onForceComplete;
		}
		#region implemented abstract members of CasinoNormalAnimation

		public override void Run ()
		{
			samGameScene.AvatarController.RotateAvatarContainer(onNormalComplete, _duration);
		}

		protected override void CompeleteDotween ()
		{
			DOTween.CompleteAll();
		}

		#endregion
	}
}
