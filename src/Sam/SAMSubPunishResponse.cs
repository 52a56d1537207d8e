/*
 * Applies a punish result to the Sam table. UpdateBusiness reads the punisher and actor ids from
 * the event params and maps each user to a local seat index. UpdateGUI refreshes both avatars and
 * clears the fault mark on seats 0 to 3. It then marks only the punisher's seat and updates the
 * avatar container. RunMessage binds an event and a scene to a new instance and runs it.
 */
using UnityEngine;
using DG.Tweening;
using Casino;

namespace Sam{
    public class SAMSubPunishResponse : SAMBaseResponse {
        public SAMGameScene samGameScene;
        BaseAnimation _animation;
        public int plusUserIndex;
        public int subUserIndex;

        public override void UpdateBusiness() {
            samGameScene = (SAMGameScene)baseScene;

            Sfs2X.Entities.Data.SFSObject sfso = (Sfs2X.Entities.Data.SFSObject)evt.Params ["params"];
            int sfsPunisherId = sfso.GetInt ("sfsPunisherId");
            int sfsActorId = sfso.GetInt ("sfsActorId");

            // The punisher maps to subUserIndex and the actor to plusUserIndex; UpdateGUI shows
            // the fault on subUserIndex.
            subUserIndex = SAMUserUtils.GetLocalPosition (SmartFoxConnection.Connection.UserManager.GetUserById (sfsPunisherId));
            plusUserIndex = SAMUserUtils.GetLocalPosition (SmartFoxConnection.Connection.UserManager.GetUserById (sfsActorId));
            Debug.Log ("SubPunishResponse");
        }

        public override void UpdateGUI() {
            samGameScene.AvatarController.UpdateUserInfo (plusUserIndex);
            samGameScene.AvatarController.UpdateUserInfo (subUserIndex);
            // Every seat is cleared first, so at most one fault mark stays visible afterwards.
            for (int i = 0; i < 4; i++) {
                samGameScene.AvatarController.ShowFault (i, false);
            }
            samGameScene.AvatarController.ShowFault (subUserIndex, true);
            samGameScene.AvatarController.UpdateAvatarContainer ();
        }

        public static void RunMessage(Sfs2X.Core.BaseEvent baseEvent, BaseScene gameScene) {
            BaseResponse instance = new SAMSubPunishResponse ();
            instance.SetParams (baseEvent, gameScene);
            instance.Run (true);
        }

        protected override string Dump {
            get { return "SubPunishResponse"; }
        }
    }
}
