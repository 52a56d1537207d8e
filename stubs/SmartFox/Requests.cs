// Stand-in for Sfs2X.Requests and Sfs2X.Entities.Match (SmartFoxServer 2X client): the extension, leave-room and find-users requests
// the game sends (no BaseRequest: the project has its own), and the match expression a search takes.
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Match;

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

    // Searches the zone's users; the server answers with userFindResult.
    public class FindUsersRequest : IRequest
    {
        public FindUsersRequest(MatchExpression expr)
        {
            Expression = expr;
        }

        // stand-in only: what was asked, for tests
        public MatchExpression Expression { get; private set; }
    }
}

namespace Sfs2X.Entities.Match
{
    public class MatchExpression
    {
        public MatchExpression(string varName, BoolMatch condition, object value)
        {
            VarName = varName;
            Condition = condition;
            Value = value;
        }

        // stand-in only
        public string VarName { get; private set; }
        public BoolMatch Condition { get; private set; }
        public object Value { get; private set; }

        public override string ToString()
        {
            return VarName + " " + Condition.Symbol + " " + Value;
        }
    }

    public class BoolMatch
    {
        public static readonly BoolMatch EQUALS = new BoolMatch("==");

        private BoolMatch(string symbol)
        {
            Symbol = symbol;
        }

        public string Symbol { get; private set; }
    }

    public class UserProperties
    {
        public const string IS_IN_ANY_ROOM = "isInAnyRoom";
    }
}
