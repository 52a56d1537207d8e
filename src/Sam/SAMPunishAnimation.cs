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
			// Built in the constructor. Run only inserts a callback at 4 s, so completion comes 4
			// seconds after the sequence starts.
			_sequence = DOTween.Sequence();
		}
		#region implemented abstract members of CasinoNormalAnimation

		public override void Run ()
		{
			samGameScene.AvatarController.UpdateUserInfo((baseResponse as SAMPunishResponse).plusUserIndex);
			samGameScene.AvatarController.UpdateUserInfo((baseResponse as SAMPunishResponse).subUserIndex);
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
