using Sfs2X.Entities.Data;

namespace Sam {
    /// <summary>
    /// A chip penalty: the punished actor's seat is plusUserIndex, the punisher's subUserIndex.
    /// </summary>
    public class SAMPunishResponse : SAMBaseResponse {
        public int plusUserIndex, subUserIndex;

        public override void UpdateBusiness() {
            SFSObject dataObject = (SFSObject)evt.Params["params"];
            plusUserIndex = SAMUserUtils.GetLocalPosition(SAMRoomUtils.GetUser(dataObject.GetInt(SAMPunishParams.SMARTFOX_ACTOR_ID)));
            subUserIndex = SAMUserUtils.GetLocalPosition(SAMRoomUtils.GetUser(dataObject.GetInt(SAMPunishParams.SMARTFOX_PUNISHER_ID)));
        }

        public override void UpdateGUI() {
            BaseAnimation animation = new SAMPunishAnimation(this, () => {
                casinoAnimationDictionary.Remove(SAMConstant.AnimationType.PUNISH);
            }, () => {
                casinoAnimationDictionary.Remove(SAMConstant.AnimationType.PUNISH);
                samGameScene.RepaintScene("PunishResponse");
            });
            // A penalty still showing is finished first, so a second one can take the key.
            casinoAnimationDictionary.ForceCompleteAnimation(SAMConstant.AnimationType.PUNISH);
            casinoAnimationDictionary.Add(SAMConstant.AnimationType.PUNISH, animation);
            animation.Run();
        }

        public static void RunMessage(Sfs2X.Core.BaseEvent baseEvent, BaseScene gameScene) {
            SAMPunishResponse response = new SAMPunishResponse();
            response.SetParams(baseEvent, gameScene);
            response.Run(true);
        }

        protected override string Dump {
            get { return "PunishResponse"; }
        }
    }
}
