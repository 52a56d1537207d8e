/*
 * Puts the current group's opening bet in front of every player except the dealer. Each such seat
 * gets that chip value, its container is turned on and repainted, and, unless the animation is
 * forced, its chips move from the avatar's position.
 */
using UnityEngine;
using System.Collections.Generic;
using Casino;
using Sfs2X.Entities;
using DG.Tweening;

namespace BaCay{
	public class BCRaiseTimeChipAnimation : BCBaseAnimation {
		bool			_isForceComplete;
		
		DG.Tweening.Sequence 	_sequence;
		
		public BCRaiseTimeChipAnimation(BCRaiseTimeResponse raiseResponse, Context.OnDeletegateNone onComplete, Context.OnDeletegateNone onForceComplete){
			this.baseResponse 		= raiseResponse;
			this.onNormalComplete 	= onComplete;
			this.onForceComplete	= onForceComplete;
		}
		
		public override void Run(){
			_sequence = DOTween.Sequence();
			int firstbetChip 			= Context.GetBetRoomChipByGroup(Context.currentGroupIndex);
			List<User> playerList 		= RoomUtils.GetPlayerList();
			int dealerId				= BCRoomUtils.GetDealerId();
			foreach(User user in playerList)
			{
				// Players are compared with the dealer by user id, so the dealer's seat is left
				// untouched.
				int localPosition = BCUserUtils.GetLocalPosition(user);
				if(user.Id != dealerId)
				{
					bcChipController.SetChipValue(localPosition, firstbetChip);
					bcChipController.SetActive(localPosition, true);
					bcChipController.RepaintChip(localPosition, false);
					if(!_isForceComplete)
					{
						bcChipController.GetContainer(localPosition).DoAnimationMoveChip(bcAvatarController.GetTransform(localPosition).position);
					}
				}
				
			}
		}
		
		protected override void CompeleteDotween(){
			_isForceComplete = true;
			_sequence.Complete();
		}
	}
}
