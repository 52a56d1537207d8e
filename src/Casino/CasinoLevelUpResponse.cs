/*
 * Handles a level-up event. UpdateBusiness finds the user by the sfsId in the event's params
 * object. UpdateGUI turns that user into a seat index and shows the level-up display at that seat.
 */
using System;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

namespace Casino
{
    public class CasinoLevelUpResponse : CasinoBaseResponse
    {
        public string message;
        private User _user;

        public CasinoLevelUpResponse()
        {
        }

        public override void UpdateBusiness()
        {
            SFSObject sfsObject = (SFSObject)evt.Params["params"];
            int sfsId = sfsObject.GetInt("sfsId");
            _user = SmartFoxConnection.Connection.UserManager.GetUserById(sfsId);

        }

        public override void UpdateGUI()
        {
            // -1 means no seat; an unknown user leaves it at -1, so nothing is shown.
            int localPosition = -1;
            if (_user != null)
            {
                localPosition = CasinoUserUtils.GetLocalPosition(_user, this.casinoGameScene.TotalSeat);
            }

            if (localPosition > -1)
            {

                this.casinoGameScene.AvatarController.ShowLevelUp(localPosition);
            }
        }

        protected override String Dump { get { return "LevelUpResponse"; } }

        public static void RunMessage(BaseEvent baseEvent, BaseScene gameScene)
        {
            BaseResponse response = new CasinoLevelUpResponse();
            response.SetParams(baseEvent, gameScene);
            response.Run();
        }
    }
}
