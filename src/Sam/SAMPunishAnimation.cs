using UnityEngine;
using static Context;
using DG.Tweening;

namespace Sam
{
	public class SAMPunishAnimation : SAMBaseAnimation
	{
		private bool _isForceComplete;
		Sequence _sequence;

		public SAMPunishAnimation (SAMPunishResponse punishResponse, OnDeletegateNone onComplete, OnDeletegateNone onForceComplete)
		{
			baseResponse = punishResponse;
			onNormalComplete = onComplete;
			this.onForceComplete = onForceComplete;
		}
		#region implemented abstract members of CasinoNormalAnimation

		public override void Run ()
		{
			samGameScene.AvatarController.UpdateUserInfo((baseResponse as SAMPunishResponse).plusUserIndex);
			samGameScene.AvatarController.UpdateUserInfo((baseResponse as SAMPunishResponse).subUserIndex);
			// Built here, not when queued: an empty sequence starts on the next frame and ends at
			// once, so a callback inserted later never fires. Completion comes 4 s after Run.
			_sequence = DOTween.Sequence();
			_sequence.InsertCallback(4, ()=>{
				if(onNormalComplete != null)
				{
					onNormalComplete();
				}
			});
		}

		protected override void CompeleteDotween ()
		{
			_isForceComplete = true;
			// Complete jumps to the end and fires onNormalComplete immediately.
			_sequence.Complete();
		}

		#endregion
	}
}
