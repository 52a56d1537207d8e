/*
 * Shows one seat's raise: it plays the chip sounds, turns on that seat's chip container and,
 * unless forced, generates chips worth the raise at the avatar and adds them. The seat and amount
 * come from the BCRaiseResponse.
 */
using UnityEngine;
using System.Collections.Generic;
using Casino;
using Sfs2X.Entities;
using DG.Tweening;
  
namespace BaCay{
	public class BCRaiseChipAnimation : BCBaseAnimation{

		bool			_isForceComplete;

		DG.Tweening.Sequence 	_sequence;

		public BCRaiseChipAnimation(BCRaiseResponse raiseResponse, Context.OnDeletegateNone onComplete, Context.OnDeletegateNone onForceComplete){
			this.baseResponse 		= raiseResponse;
			this.onNormalComplete 	= onComplete;
			this.onForceComplete	= onForceComplete;
		}

		public override void Run(){
			MusicManager.instance.PlaySound (CasinoAudioClipName.soundChipMoveToPot);
			_sequence = DG.Tweening.DOTween.Sequence();

			MusicManager.instance.PlaySound(CasinoAudioClipName.soundMoveWinnerChip);

			int 		localPosition 	= ((BCRaiseResponse)baseResponse).localPosition;
			int 		chip 			= ((BCRaiseResponse)baseResponse).chip;
			Transform pos = bcAvatarController.GetTransform (localPosition);

			bcChipController.SetActive(localPosition, true);

			if(!_isForceComplete)
			{
				var avatarPosition = bcAvatarController.GetTransform(localPosition).position;
				List<Transform> lstNewChip = bcChipController.GetContainer(localPosition).GenerateChipAt(avatarPosition, chip);
				bcChipController.GetContainer(localPosition).AddChip(lstNewChip, chip);
			}
		}
		
		/// <summary>
		/// If this runs before Run, Run skips generating chips.
		/// </summary>
		protected override void CompeleteDotween(){
			_isForceComplete = true;
			_sequence.Complete();
		}
	}
}
