using System;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

namespace Casino
{
    /// <summary>
    /// Buys and puts up a table decoration, as "b-item" with task CHANGE_DECOR.
    /// </summary>
    public class CasinoDecorRequest : BaseRequest
    {
        private int _gameItemId;

        private CasinoDecorRequest(int gameItemId)
        {
            this.isShowWaiting = false;
            this._gameItemId = gameItemId;
        }

        protected override IRequest Request
        {
            get
            {
                ISFSObject parameters = new SFSObject();
                parameters.PutInt("task", (int)SendGiftType.CHANGE_DECOR);
                parameters.PutInt("i-id", _gameItemId);
                return new ExtensionRequest(CommonCmdTags.ITEM, parameters);
            }
        }

        public static void SendMessage(int gameItemId)
        {
            new CasinoDecorRequest(gameItemId).Send();
        }

        protected override String Dump { get { return "DecorRequest"; } }
    }
}
