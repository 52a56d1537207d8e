using Sfs2X.Entities.Data;

namespace Sam {
    /// <summary>
    /// A table command ("task" in the data, e.g. the Sam declare). No waiting overlay.
    /// </summary>
    public class SAMRoomCommandRequest : DataRequest {
        private SAMRoomCommandRequest(ISFSObject data) : base("c-room-command", data) {
        }

        public static void SendMessage(SFSObject data) {
            new SAMRoomCommandRequest(data).Send();
        }
    }

    /// <summary>
    /// A play ("data" holds the '-'-joined cards) or, with empty data, a pass.
    /// </summary>
    public class SAMUserActionRequest : DataRequest {
        private SAMUserActionRequest(ISFSObject data) : base(RequestCmdTags.USER_ACTION, data) {
        }

        public static void SendMessage(SFSObject data) {
            new SAMUserActionRequest(data).Send();
        }
    }
}
