// Stand-in for Sfs2X.Core (SmartFoxServer 2X client): events, their names and the listener delegate.
using System.Collections;

namespace Sfs2X.Core
{
    public delegate void EventListenerDelegate(BaseEvent evt);

    public class BaseEvent
    {
        public BaseEvent(string type, IDictionary args = null)
        {
            Type = type;
            Params = args ?? new Hashtable();
        }

        public string Type { get; private set; }
        public IDictionary Params { get; set; }
    }

    public class SFSEvent : BaseEvent
    {
        public const string CONNECTION_LOST = "connectionLost";
        public const string ROOM_JOIN = "roomJoin";
        public const string ROOM_JOIN_ERROR = "roomJoinError";
        public const string USER_ENTER_ROOM = "userEnterRoom";
        public const string USER_EXIT_ROOM = "userExitRoom";
        public const string USER_VARIABLES_UPDATE = "userVariablesUpdate";
        public const string ROOM_VARIABLES_UPDATE = "roomVariablesUpdate";
        public const string PUBLIC_MESSAGE = "publicMessage";
        public const string EXTENSION_RESPONSE = "extensionResponse";
        public const string USER_FIND_RESULT = "userFindResult";

        public SFSEvent(string type, IDictionary args = null) : base(type, args) { }
    }
}
