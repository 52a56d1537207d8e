/*
 * Handles a public chat message from the server by showing it as a chat bubble over the sender's
 * avatar. UpdateBusiness copies the message text and the sending user from the event parameters
 * into fields. UpdateGUI reads those fields, so it depends on UpdateBusiness having run first.
 * RunMessage builds a fresh instance for each event, hands it the event and scene, and runs it.
 */
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using DG.Tweening;
using UnityEngine;
namespace Casino
{
    public class CasinoPublicMessageResponse : CasinoBaseResponse
    {
        public string message;
        User user;

        public CasinoPublicMessageResponse()
            : base()
        {

        }

        public override void UpdateBusiness()
        {
            this.message = (string)evt.Params["message"];
            this.user = (User)evt.Params["sender"];
            Debug.Log("<color=blue>PublicMessageResponse :</color>" + message);
        }

        public override void UpdateGUI()
        {
            // The seat stays -1 when there is no sender, or when the sender has no position, so no
            // bubble is shown.
            int localPos = -1;
            if (user != null)
            {
                localPos = CasinoUserUtils.GetLocalPosition(user, casinoGameScene.TotalSeat);
            }
            if (localPos > -1)
            {
                casinoGameScene.AvatarController.ShowChat(localPos, message);
            }
        }

        protected override string Dump
        {
            get
            {
                return "CasinoPublicMessageResponse";
            }
        }

        public static void RunMessage(BaseEvent baseEvent,
            BaseScene gameScene)
        {
            BaseResponse response =
                   new CasinoPublicMessageResponse();
            response.SetParams(baseEvent, gameScene);
            response.Run(true);
        }
    }
}
