/*
 * Sends a gift of a game item to another user. The request is an ITEM extension request with task
 * SEND_GIFT, and no waiting indicator is shown.
 */
using System;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

namespace Casino
{
    public class CasinoSendToyRequest : BaseRequest
    {
        private int _gameItemId;
        private int _receiverId;

        /// <summary>
        /// Private, so requests are made only through SendMessage.
        /// </summary>
        private CasinoSendToyRequest(int gameItemId, int receiverId)
        {
            this.isShowWaiting = false;
            this._gameItemId = gameItemId;
            this._receiverId = receiverId;
        }

        protected override IRequest Request
        {
            get
            {
                // Carries the task code, the item id under i-id and the receiver's SmartFox id
                // under sfsId.
                ISFSObject parameters = new SFSObject();
                parameters.PutInt("task", (int)SendGiftType.SEND_GIFT);
                parameters.PutInt("i-id", _gameItemId);
                parameters.PutInt("sfsId", _receiverId);
                return new ExtensionRequest(CommonCmdTags.ITEM, parameters);
            }
        }

        public static void SendMessage(int gameItemId, int receiverId)
        {
            new CasinoSendToyRequest(gameItemId, receiverId).Send();
        }

        protected override String Dump { get { return "SendGiftRequest"; } }
    }
}
