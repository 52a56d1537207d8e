/*
 * Reacts to a user entering the room by repainting every avatar. The event's contents are not
 * read, and UpdateBusiness does nothing. RunMessage creates a new instance for each event, sets
 * its parameters and runs it.
 */
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;

namespace Casino
{
    public class CasinoUserEnterRoomResponse : CasinoBaseResponse
    {
        public CasinoUserEnterRoomResponse()
            : base()
        {

        }

        public override void UpdateBusiness()
        {

        }

        public override void UpdateGUI()
        {
            casinoAvatarController.RepaintAvatar();
        }

        public static void RunMessage(BaseEvent baseEvent,
            BaseScene gameScene)
        {
            BaseResponse response =
                   new CasinoUserEnterRoomResponse();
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
