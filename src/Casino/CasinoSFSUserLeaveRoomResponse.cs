/*
 * Reacts to a user leaving the room. When the leaver is the local user, nothing happens. For
 * anyone else, UpdateGUI repaints the avatars and clears the cards at the leaver's local seat.
 * UpdateBusiness reads the user but keeps nothing, so all the work is in UpdateGUI. RunMessage
 * wraps each event in a new instance and runs it.
 */
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;

namespace Casino
{
    public class CasinoSFSUserLeaveRoomResponse : CasinoBaseResponse
    {
        public CasinoSFSUserLeaveRoomResponse()
            : base()
        {

        }

        public override void UpdateBusiness()
        {
            User user = (User)evt.Params["user"];
        }

        public override void UpdateGUI()
        {
            // The user is dereferenced without a null check, so the event must carry a user under
            // "user".
            User user = (User)evt.Params["user"];

            if (user.IsItMe)
            {

            }
            else
            {
                // The seat is read before the repaint, and cards are only removed when the leaver
                // still maps to a local seat.
                int localPosition = CasinoUserUtils.GetLocalPosition(user, casinoGameScene.TotalSeat);

                casinoAvatarController.RepaintAvatar();
                if (localPosition > -1)
                {
                    casinoCardController.RemoveCardOnLeaveRoom(localPosition);
                }
                else
                {
                }
            }
        }

        public static void RunMessage(BaseEvent baseEvent, BaseScene gameScene)
        {
            BaseResponse response =
                   new CasinoSFSUserLeaveRoomResponse();
            response.SetParams(baseEvent, gameScene);
            response.Run(true);
        }

        protected override string Dump
        {
            get
            {
                return this.GetType().Name;
            }
        }
    }
}
