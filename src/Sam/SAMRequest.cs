using Sfs2X.Entities.Data;
using Sfs2X.Requests;

namespace Sam
{
    /// <summary>
    /// A table command ("task" in the data, e.g. the Sam declare). No waiting overlay.
    /// </summary>
    public class SAMRoomCommandRequest : BaseRequest
    {
        private readonly ISFSObject _data;

        private SAMRoomCommandRequest(ISFSObject data)
        {
            _data = data;
            isShowWaiting = false;
        }

        protected override IRequest Request
        {
            get { return new ExtensionRequest("c-room-command", _data); }
        }

        public static void SendMessage(SFSObject data)
        {
            new SAMRoomCommandRequest(data).Send();
        }

        protected override string Dump
        {
            get { return GetType().Name; }
        }
    }

    /// <summary>
    /// A play ("data" holds the '-'-joined cards) or, with empty data, a pass.
    /// </summary>
    public class SAMUserActionRequest : BaseRequest
    {
        private readonly ISFSObject _data;

        private SAMUserActionRequest(ISFSObject data)
        {
            _data = data;
            isShowWaiting = false;
        }

        protected override IRequest Request
        {
            get { return new ExtensionRequest(RequestCmdTags.USER_ACTION, _data); }
        }

        public static void SendMessage(SFSObject data)
        {
            new SAMUserActionRequest(data).Send();
        }

        protected override string Dump
        {
            get { return GetType().Name; }
        }
    }
}
