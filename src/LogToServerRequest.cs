using Sfs2X.Entities.Data;

/// <summary>
/// Sends a client log entry ("log") to the server's log.
/// </summary>
public class LogToServerRequest : DataRequest
{
    private LogToServerRequest(ISFSObject data) : base(RequestCmdTags.LOG_TO_SERVER, data)
    {
    }

    public static void SendMessage(ISFSObject data)
    {
        new LogToServerRequest(data).Send();
    }
}
