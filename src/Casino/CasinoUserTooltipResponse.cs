/*
 * Shows a tooltip over a player's avatar. UpdateBusiness reads the same "sfsId" and "data" fields
 * as the fly-text response and looks up that user. UpdateGUI shows the text through the scene's
 * avatar controller at the user's local seat. RunMessage creates and runs a new instance for each
 * event.
 */
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

namespace Casino
{
    public class CasinoUserTooltipResponse : CasinoBaseResponse
    {
        public string message;
        User user;

        public CasinoUserTooltipResponse()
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
            // A null user or a user without a position gives -1, so no tooltip is shown.
            int localPos = CasinoUserUtils.GetLocalPosition(user, casinoGameScene.TotalSeat);

            if (localPos > -1)
            {
                casinoGameScene.AvatarController.ShowTooltip(localPos, message);
            }
        }

        protected override string Dump
        {
            get
            {
                return "CasinoUserTooltipResponse";
            }
        }

        public static void RunMessage(BaseEvent baseEvent,
            BaseScene gameScene)
        {
            BaseResponse response =
                   new CasinoUserTooltipResponse();
            response.SetParams(baseEvent, gameScene);
            response.Run(true);
        }
    }
}
