using Sfs2X.Entities.Data;
using Sfs2X.Requests;

/// <summary>
/// Sends a client log entry ("log") to the server's log.
/// </summary>
public class LogToServerRequest : BaseRequest
{
    private readonly ISFSObject _data;

    private LogToServerRequest(ISFSObject data)
    {
        _data = data;
        isShowWaiting = false;
    }

    protected override IRequest Request
    {
        get { return new ExtensionRequest(RequestCmdTags.LOG_TO_SERVER, _data); }
    }

    protected override string Dump
    {
        get { return GetType().Name; }
    }

    public static void SendMessage(ISFSObject data)
    {
        new LogToServerRequest(data).Send();
    }
}
