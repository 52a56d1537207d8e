/*
 * Runs the end of a round: it stops input and timers, clears the chips, turns all cards face up,
 * highlights the local hand and sends chips to winners' avatars. It then floats a gain or loss
 * text over each seat and refreshes that seat's info. When forced, the waits, highlight and texts
 * are skipped, but chip moves, info updates and onNormalComplete still happen.
 */
using UnityEngine;
using System.Collections;
using Casino;
using DG.Tweening;

namespace BaCay{
	public class BCEndGameAnimation : BCBaseAnimation { 
		
		bool			_isForceComplete;
		DG.Tweening.Sequence 	_sequence;

		public BCEndGameAnimation (BCEndGameResponse endGameResponse, Context.OnDeletegateNone onComplete, Context.OnDeletegateNone onForceComplete){
			this.baseResponse 		= endGameResponse;
			this.onNormalComplete 	= onComplete;
			this.onForceComplete	= onForceComplete;
		}

		private BCEndGameResponse _bcEndGameResponse { get { return (BCEndGameResponse)baseResponse ; } }

		public override void Run(){
			_sequence = DG.Tweening.DOTween.Sequence();
			bcGameScene.StartCoroutine(EndGameCoroutine());
		}

		private IEnumerator EndGameCoroutine(){
			MusicManager.instance.PlaySound(CasinoAudioClipName.soundReadyForNextGame);
			bcGameScene.EnableFunctionAction(false);
			bcAvatarController.StopThinking("EndGameAnimation");
			bcChipController.chipSpawn.ReturnPooledObject();
			bcChipController.RemoveAllChip();
			bcCardController.FlipAllCards();
			if(!_isForceComplete)
			{
				bcCardController.HighLight();
				yield return new WaitForSeconds(BCConstant.HIGH_LIGHT_CARD);
			}
			float flyTextTime = 0.0f;
			if(_bcEndGameResponse.results.Count > 0)
			{
				MusicManager.instance.PlaySound(CasinoAudioClipName.soundMoveWinnerChip);
				for(int i = 0; i < _bcEndGameResponse.results.Count; i++)
				{
					// Only winners with a nonzero amount get chips flown to their avatar.
					if(_bcEndGameResponse.results[i].Chip == 0 || !_bcEndGameResponse.results[i].ISWin)
					{
						continue;
					}
					int avatarIndex = _bcEndGameResponse.results[i].Pos;
					Vector3 returnPoint = bcAvatarController.GetAvatarPosition(avatarIndex);
					bcChipController.ReturnWinChip(returnPoint);
				}

				if(!_isForceComplete)
				{
					yield return new WaitForSeconds(2.0f);	
				}

				for(int i = 0; i < _bcEndGameResponse.results.Count; i++)
				{
					BCResult result = _bcEndGameResponse.results[i];
					string message = string.Empty;
					if(_bcEndGameResponse.results[i].Chip == 0){
						message = BCLanguage.BC_TIE;
					}
					else{
						// The sign comes from ISWin, and the amount is the absolute value from
						// FormatChip with every $ removed.
						message = (result.ISWin ? "+" :"-")+Joker2XUtils.FormatChip(System.Math.Abs(_bcEndGameResponse.results[i].Chip)).Replace("$",string.Empty);	
					}
					if(!_isForceComplete)
					{
						flyTextTime = result.ISWin ?  bcAvatarController.FlyText(result.Pos, message) : bcAvatarController.FlyTextGrey(result.Pos, message);
					}
					bcAvatarController.UpdateUserInfo(result.Pos);
				}
			}
			
			if(!_isForceComplete)
			{
				// flyTextTime holds the duration of the last text started, so this wait covers it
				// plus two seconds.
				yield return new WaitForSeconds(flyTextTime + 2.0f);
			}

			if(onNormalComplete != null)
				onNormalComplete();
		}

		protected override void CompeleteDotween(){
			_isForceComplete = true;
			_sequence.Complete();
		}
	}
}
