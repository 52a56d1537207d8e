using System;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

namespace Casino
{
    /// <summary>
    /// The room owner asks the server to put a player out of the room.
    /// </summary>
    public class CasinoKickRequest : BaseRequest
    {
        private int _userId;

        private CasinoKickRequest(int userId)
        {
            this.isShowWaiting = false;
            this._userId = userId;
        }

        protected override IRequest Request
        {
            get
            {
                ISFSObject parameters = new SFSObject();
                parameters.PutInt("sfsId", _userId);
                return new ExtensionRequest(RequestCmdTags.KICK, parameters);
            }
        }

        public static void SendMessage(int userId)
        {
            new CasinoKickRequest(userId).Send();
        }

        protected override String Dump { get { return "KickRequest"; } }
    }
}
