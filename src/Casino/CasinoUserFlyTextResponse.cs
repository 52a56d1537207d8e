/*
 * Shows floating text over a player's avatar. UpdateBusiness reads the user id under "sfsId" and
 * the text under "data" from the event's SFSObject, then looks up that user. UpdateGUI converts
 * the user to a local seat and flies the text there. RunMessage creates and runs a new instance
 * for each event.
 */
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

namespace Casino
{
    public class CasinoUserFlyTextResponse : CasinoBaseResponse
    {
        public string message;
        User user;

        public CasinoUserFlyTextResponse()
            : base()
        {

        }

        public override void UpdateBusiness()
        {
            SFSObject sfsObject = (SFSObject)evt.Params["params"];
            int userId = sfsObject.GetInt("sfsId");
            this.message = sfsObject.GetUtfString("data");

            this.user = SmartFoxConnection.Connection.UserManager.GetUserById(userId);
        }

        public override void UpdateGUI()
        {
            // A user who is not found, or who has no seat, yields -1, and the text is dropped.
            int localPos = CasinoUserUtils.GetLocalPosition(user, casinoGameScene.TotalSeat);

            if (localPos > -1)
            {
                casinoAvatarController.FlyText(localPos, message);
            }
        }

        protected override string Dump
        {
            get
            {
                return "CasinoUserFlyTextResponse";
            }
        }

        public static void RunMessage(BaseEvent baseEvent,
            BaseScene gameScene)
        {
            BaseResponse response =
                   new CasinoUserFlyTextResponse();
            response.SetParams(baseEvent, gameScene);
            response.Run(true);
        }
    }
}
