using UnityEngine;
using TienLen.Command;
using Casino;
using Sfs2X.Entities;
namespace TienLen
{
    /// <summary>
    /// Moves the turn to the current actor, restarts that seat's thinking timer and sets the play
    /// and pass buttons.
    /// </summary>
    public class TLRotatePlayerResponse : TLBaseResponse
	{
		public TLRotatePlayerResponse() : base()
		{
			
		}
		
		public override void UpdateBusiness()
		{
		}
		
		public override void UpdateGUI()
		{
			{
				// A deal animation still running would overlap the turn indicator, so it is forced
				// to finish first.
				casinoAnimationDictionary.ForceCompleteAnimation(TLConstant.AnimationType.DEALCARD);

				int groupIndex = Context.currentGroupIndex;
				
				User user = CasinoRoomUtils.GetActor("RotatePlayerResponse");
				if (user == null)
					return;
				int localPosition = TLUserUtils.GetLocalPosition(user);

								
				tlAvatarController.StopThinking("RotatePlayerResponse");
				
				int maxThinking = Context.GetGroupThinkingTimeByGroup (groupIndex);
				// The time already used is the group maximum minus what the server reports as
				// left, e.g. 20 − 15 = 5 seconds.
				int thoughtTime = maxThinking - CasinoRoomUtils.GetRemainThinkingTime();
				Debug.Log ("Rotate: maxThinking: " + maxThinking + " ,thoughtTime:" + thoughtTime);
				tlAvatarController.StartThinking(localPosition, thoughtTime ,maxThinking , true, delegate(object thinkingParam){
					tlGameScene.OnEndThinkingOfMe();
				},user);
				bool needActive = true;
				// On my own turn, the raised cards are reset and the play locks cleared;
				// needActive comes from ResetPressedCards.
				if(user.IsItMe)
				{
					needActive = tlCardController.ResetPressedCards();
					tlGameScene.lockPlayFlag = false;
					tlGameScene.playedCardFlag = false;  
					tlAvatarController.ShowFold(0,false);
				}
				// Pass only when there is a play to beat: the leader of a new round must play.
				bool canPass = tlCardController.EvalueResult != null;
				if(needActive)
					tlGameScene.EnablePlayPassAction(false,canPass);	
				
				// The second call keeps the play button's current enabled state while refreshing
				// the pass action.
				tlGameScene.EnablePlayPassAction(tlGameScene.playUIButton.isEnabled,canPass);
				MusicManager.instance.PlaySound(CasinoAudioClipName.soundActorRotateBegin);
			}
		}
		
		public static void RunMessage(Sfs2X.Core.BaseEvent evt, BaseScene gameScene)
		{
			var response = new TLRotatePlayerResponse ();
			response.SetParams (evt,gameScene);
			response.Run(true);
		}
		
		protected override string Dump { get { return "RotatePlayerResponse"; } }
	}

}
