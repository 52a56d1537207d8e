/*
 * Handles the event that a player has shown their cards. It reads the player's SmartFox id,
 * resolves the User, and flips the cards at that user's local seat.
 */
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

namespace BaCay
{
    public class BCDownCardResponse : BCBaseResponse
    {
        int smartFoxUserID;
        User _user;

        public override void UpdateBusiness()
        {
            SFSObject parameters = (SFSObject)evt.Params["params"];
            this.smartFoxUserID = parameters.GetInt("sfsId");

            // The id refers to the player who showed, not necessarily the local user.
            _user = SmartFoxConnection.Connection.UserManager.GetUserById(smartFoxUserID);
        }

        public override void UpdateGUI()
        {
            bcCardController.FlipCards(BCUserUtils.GetLocalPosition(_user));
        }

        public static void RunMessage(Sfs2X.Core.BaseEvent baseEvent, BaseScene gameScene)
        {
            BaseResponse response = new BCDownCardResponse();
            response.SetParams(baseEvent, gameScene);
            response.Run(true);
        }

        protected override string Dump
        {
            get { return GetType().Name; }
        }
    }
}
