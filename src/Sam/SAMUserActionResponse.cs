/*
 * Handles a player's move on the Sam table. UpdateBusiness reads the acting user's id, the
 * played-card string and a call value. For the local user it records the played cards on the
 * user's card property, or repaints when no cards came and playedCardFlag is set. UpdateGUI works
 * out the actor's local seat; for any other seated player it runs a SAMUserActionAnimation under
 * the USER_ACTION key, or shows a fold when cardActed is null.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using Casino;

namespace Sam{
    public class SAMUserActionResponse : SAMBaseResponse {
        public SAMGameScene samGameScene;
        public Sfs2X.Entities.User actedUser;
        public string cardActed;
        public int localPosition = -1;

        public override void UpdateBusiness() {
            samGameScene = (SAMGameScene)baseScene;
            Sfs2X.Entities.Data.SFSObject sfso = (Sfs2X.Entities.Data.SFSObject)evt.Params ["params"];
            int sfsId = sfso.GetInt ("sfsId");
            cardActed = sfso.GetUtfString("data");

            // A user that is not found leaves actedUser null; the null checks below then skip both
            // the local update and all GUI work.
            actedUser = SmartFoxConnection.Connection.UserManager.GetUserById(sfsId);
            int sam = sfso.GetInt (SamParams.CALL_SAM);

            if (actedUser != null && actedUser.IsItMe) {
                // A null cardActed stands for a move with no cards, which UpdateGUI shows as a
                // fold for other players.
                if (cardActed != null) {
                    Debug.Log ("===========UpdateListCardProperty " + cardActed);
                    SAMUserUtils.UpdateListCardProperty (SmartFoxConnection.Connection.MySelf, cardActed);
                } else if (samGameScene.playedCardFlag) {
                    // Without new cards, the local scene is repainted only when the scene's
                    // playedCardFlag is set.
                    samGameScene.RepaintScene ("UserActionResponse");
                }
            }
        }

        public override void UpdateGUI() {
            Debug.Log ("UserActionResponse: UpdateGUI");
            Debug.Log ("-log-UserActionResponse: cardActed:" + cardActed + ";actedUser:" + actedUser);
            if (actedUser != null) {
                localPosition = SAMUserUtils.GetLocalPosition (actedUser);
            } else {
                // -1 marks "no seat" and makes the check below skip everything.
                localPosition = -1;
            }

            // The local user's own moves are never animated here; only other players with a known
            // seat are animated.
            if (actedUser != null && !actedUser.IsItMe && (localPosition) > -1) {
                if (cardActed != null) {
                    Context.OnDeletegateNone onUpdateGUINormal = delegate {
                        samGameScene.AnimationDictionary.Remove(SAMConstant.AnimationType.USER_ACTION);
                    };
                    // Only the forced completion repaints the scene; the normal one just frees the
                    // USER_ACTION key.
                    Context.OnDeletegateNone onUpdateGUIforce = delegate {
                        samGameScene.AnimationDictionary.Remove(SAMConstant.AnimationType.USER_ACTION);
                        samGameScene.RepaintScene ("UserActionResponse");
                    };
                    BaseAnimation animation = new SAMUserActionAnimation(this, onUpdateGUINormal, onUpdateGUIforce);
                    // A move still flying is finished first, so the new one can take the key.
                    samGameScene.AnimationDictionary.ForceCompleteAnimation(SAMConstant.AnimationType.USER_ACTION);
                    samGameScene.AnimationDictionary.Add(SAMConstant.AnimationType.USER_ACTION, animation);
                    animation.Run ();
                } else {
                    Debug.Log ("actedUser:" + actedUser + " fold");
                    // Shows the fold mark at the actor's local seat.
                    samGameScene.AvatarController.ShowFold (localPosition, true);
                }
            }
        }

        public static void RunMessage(Sfs2X.Core.BaseEvent baseEvent, BaseScene gameScene) {
            BaseResponse instance = new SAMUserActionResponse ();
            instance.SetParams (baseEvent, gameScene);
            instance.Run (true);
        }

        protected override string Dump {
            get { return "UserActionResponse"; }
        }
    }
}
