// Stand-in for Sfs2X.Requests (SmartFoxServer 2X client): the extension and leave-room requests the game sends (no BaseRequest: the project has its own).
using Sfs2X.Entities.Data;

namespace Sfs2X.Requests
{
    public interface IRequest
    {
    }

    public class ExtensionRequest : IRequest
    {
        public ExtensionRequest(string extCmd, ISFSObject parameters)
        {
            Cmd = extCmd;
            Params = parameters ?? new SFSObject();
        }

        // stand-in only: what was sent, for tests
        public string Cmd { get; private set; }
        public ISFSObject Params { get; private set; }
    }

    // Leaves the joined room (GameScene.ForceLeaveRoom).
    public class LeaveRoomRequest : IRequest
    {
    }
}
