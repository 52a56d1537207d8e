/*
 * Handles a picture event. The sender's sfsId and a data string are read from the params object
 * and the user is looked up. If that user maps to a seat, the string goes to the avatar
 * controller's ShowImageRank for that seat.
 */
using System;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using UnityEngine;

namespace Casino
{
    public class CasinoPictureResponse : CasinoBaseResponse
    {
        public string message;
        private User _user;

        public CasinoPictureResponse()
        {
        }

        public override void UpdateBusiness()
        {
            SFSObject sfsObject = (SFSObject)evt.Params["params"];
            int sfsId = sfsObject.GetInt("sfsId");
            // The data string is passed on as the rank argument to ShowImageRank.
            message = sfsObject.GetUtfString("data");
            _user = SmartFoxConnection.Connection.UserManager.GetUserById(sfsId);

            Debug.Log("<color=green>Picture Response:</color>" + message);
        }

        public override void UpdateGUI()
        {
            // Stays -1 when the user is not found, which skips the display.
            int localPosition = -1;
            if (_user != null)
            {
                localPosition = CasinoUserUtils.GetLocalPosition(_user, this.casinoGameScene.TotalSeat);
            }
            
            if (localPosition > -1)
            {

                this.casinoGameScene.AvatarController.ShowImageRank(localPosition, message);
            }
        }

        protected override String Dump { get { return "PictureResponse"; } }

        public static void RunMessage(BaseEvent baseEvent, BaseScene gameScene)
        {
            BaseResponse response = new CasinoPictureResponse();
            response.SetParams(baseEvent, gameScene);
            response.Run();
        }
    }
}
