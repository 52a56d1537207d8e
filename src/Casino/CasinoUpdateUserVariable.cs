/*
 * Refreshes a player's displayed info when the server reports changed user variables.
 * UpdateBusiness does nothing. UpdateGUI maps the event's user to a local seat and, if the user
 * has one, passes the whole event to the avatar controller for that seat. RunMessage creates and
 * runs a new instance for each event.
 */
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using System.Collections;

namespace Casino
{
    public class CasinoUpdateUserVariable : CasinoBaseResponse
    {

        public CasinoUpdateUserVariable()
            : base()
        {

        }

        public override void UpdateBusiness()
        {
        }

        public override void UpdateGUI()
        {
            SFSUser user = (SFSUser)evt.Params["user"];
            ArrayList changedVars = (ArrayList)evt.Params["changedVars"];

            int localPosition = CasinoUserUtils.GetLocalPosition(user, casinoGameScene.TotalSeat);

            // A user without a position variable maps to -1 and is ignored.
            if (localPosition > -1)
            {
                casinoAvatarController.UpdateUserInfo(localPosition, evt);
            }
        }

        public static void RunMessage(BaseEvent baseEvent,
            BaseScene gameScene)
        {
            BaseResponse response =
                   new CasinoUpdateUserVariable();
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
