/*
 * Plays the end of a hand in one DOTween sequence. Seats in positionList refresh their info, and
 * seats whose chipList entry at the same index is positive show the amount and get flying chips.
 * For end types 1 and 11 to 15 the whole sequence is pushed back by 2.5 s, and types 11 to 15 also
 * show the first listed seat's instant win. A callback appended at the end calls onNormalComplete.
 */
using UnityEngine;
using static Context;
using Casino;
using Sfs2X.Entities;
using DG.Tweening;
using System;

namespace Sam
{
	public class SAMEndGameAnimation : SAMBaseAnimation
	{
		private Sequence _sequence;

		public SAMEndGameAnimation (SAMEndGameResponse endGameResponse, OnDeletegateNone onComplete, OnDeletegateNone onForceComplete)
		{
			baseResponse = endGameResponse;
			onNormalComplete = onComplete;
			this.onForceComplete = onForceComplete;
		}

		private SAMEndGameResponse _samEndGameResponse
		{
			get{ return baseResponse as SAMEndGameResponse; }
		}
		#region implemented abstract members of CasinoNormalAnimation

		public override void Run ()
		{
			MusicManager.instance.PlaySound(CasinoAudioClipName.soundReadyForNextGame);

			samGameScene.EnablePlayPassAction(false, false);

			// Total chip flight in seconds, split into two 1.5 s halves. Chips already out in the
			// pool are returned before new ones are taken.
			float flyChipTime = 3;
			//Dua chip
			samGameScene.ChipController.chipSpawn.ReturnPooledObject();
			samGameScene.sortUIButton.gameObject.SetActive(false);
			samAvatarController.StopThinking("EndGameAnimation");
			samAvatarController.StopThinkingSam(-1, string.Empty);
			_sequence = DOTween.Sequence();
			if (_samEndGameResponse.positionList.Count > 0)
			{
				MusicManager.instance.PlaySound(CasinoAudioClipName.soundMoveWinnerChip);
				for(int i = 0 ; i < _samEndGameResponse.positionList.Count; i ++)
				{
					int position = _samEndGameResponse.positionList[i];
					samAvatarController.UpdateUserInfo(position);
					// Only positive amounts show "+chips" and spawn 25 chips. Each bursts to a
					// random local point over 1.5 s (flyChipTime/2) with OutBack, then flies to the
					// avatar from 1.5 s to 3 s.
					if(_samEndGameResponse.chipList[i] >0)
					{
						samAvatarController.FlyText(position, "+" + Joker2XUtils.FormatChip(_samEndGameResponse.chipList[i]));
						for(int j = 0; j < 25 ; j ++)//25 chip
						{
							GameObject chip = _samEndGameResponse.samGameScene.ChipController.chipSpawn.GetPooledObject();
                           	// Integer Random.Range excludes 7, so the sprite is one of chip_1 to
                           	// chip_6.
                           	chip.GetComponent<UISprite>().spriteName = "chip_" + UnityEngine.Random.Range(1, 7);
							chip.SetActive(true);
							Vector3 destination = new Vector3(SAMUtils.RandomAxis(), SAMUtils.RandomAxis(), 0);
							_sequence.Insert(0, chip.transform.DOLocalMove(destination, flyChipTime/2).SetEase(Ease.OutBack));
							_sequence.Insert(flyChipTime/2, chip.transform.DOMove(samAvatarController.GetAvatarPosition(position), flyChipTime /2));
						}
					}
				}
			}

			string endGameLabel = string.Empty;
			switch(_samEndGameResponse.endGameType)
			{
			case 1:
				// PrependInterval delays every tween already inserted, so winners' chips land at
				// 5.5 s instead of 3 s.
				_sequence.PrependInterval(2.5f);
				break;
			case 11:
			case 12:
			case 13:
			case 14:
			case 15:
				// Types 11 to 15: the first entry of positionList is the winner. Position 0 plays
				// the local effect; others show their cards and a tooltip.
				_sequence.PrependInterval(2.5f);
				if(_samEndGameResponse.positionList.Count>0)
				{
					int winnerPosition = _samEndGameResponse.positionList[0];
					Debug.Log("WIN_FIRST "+ winnerPosition+  " " + _samEndGameResponse.endGameCards);
					if(winnerPosition == 0)
					{
						samParticleController.PlayInstantWin();
					}
					else
					{
						samCardController.PlayCards(winnerPosition, _samEndGameResponse.endGameCards);
						samAvatarController.ShowTooltip(winnerPosition, SAMLanguage.INSTANT_WIN_TEXT);
					}
				}
				else
				{
					Debug.LogError("10.06:Winner đã thoát ra ngoài");
				}
				break;
			}
			// The callback is appended after the last tween, so it fires after the chips, after
			// the prepended interval, or after both. With no winners and any other end type it
			// follows at once.
			_sequence.AppendCallback(delegate{
				if(onNormalComplete != null)
				{
					onNormalComplete();
				}
			});
		}
		
		protected override void CompeleteDotween ()
		{
			Debug.Log("<color=blue>DOTween.CompleteAll</color>");
			// Only this sequence is completed, whereas the other animations complete every tween.
			_sequence.Complete();
		}

		#endregion
	}
}
