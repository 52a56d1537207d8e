using Casino;
using Sfs2X.Entities;
using UnityEngine;

namespace Sam {
    /// <summary>
    /// The turn moves to the room's actor: that seat's timer restarts, and on the local player's
    /// turn the play locks are cleared and Play/Pass offered. At the local player's timeout a pass
    /// is sent.
    /// </summary>
    public class SAMRotatePlayerResponse : SAMBaseResponse {
        public override void UpdateBusiness() {
        }

        public override void UpdateGUI() {
            // A deal still running would overlap the turn, so it is finished first.
            casinoAnimationDictionary.ForceCompleteAnimation(SAMConstant.AnimationType.DEALCARD);

            User user = SAMRoomUtils.GetActor("RotatePlayerResponse");
            if (user == null) {
                return;
            }
            int localPosition = SAMUserUtils.GetLocalPosition(user);
            samAvatarController.StopThinking("RotatePlayerResponse");

            int maxThinking = Context.GetGroupThinkingTimeByGroup(Context.currentGroupIndex);
            int thoughtTime = maxThinking - SAMRoomUtils.GetRemainThinkingTime();
            samAvatarController.StartThinking(localPosition, thoughtTime, maxThinking, true, delegate(object thinkingParam) {
                samGameScene.SendFoldRequest("1:Timeout,RotatePlayerResponse");
            }, user);
            bool needActive = true;
            if (user.IsItMe) {
                needActive = samCardController.ResetPressedCards();
                samGameScene.lockPlayFlag = false;
                samGameScene.playedCardFlag = false;
                samAvatarController.ShowFold(0, false);
            }
            if (needActive) {
                samGameScene.EnablePlayPassAction(false, true);
            }
            samGameScene.EnablePlayPassAction(samGameScene.playUIButton.isEnabled, true);
            MusicManager.instance.PlaySound(CasinoAudioClipName.soundActorRotateBegin);
        }

        public static void RunMessage(Sfs2X.Core.BaseEvent evt, BaseScene gameScene) {
            SAMRotatePlayerResponse response = new SAMRotatePlayerResponse();
            response.SetParams(evt, gameScene);
            response.Run(true);
        }

        protected override string Dump {
            get { return "RotatePlayerResponse"; }
        }
    }
}
