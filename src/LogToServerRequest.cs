using Sfs2X.Entities.Data;
using Sfs2X.Requests;

/// <summary>
/// Writes a line of the client's log into the server's log.
/// </summary>
public class LogToServerRequest : BaseRequest
{
    private SFSObject _log;

    private LogToServerRequest(SFSObject log)
    {
        isShowWaiting = false;
        _log = log;
    }

    protected override IRequest Request
    {
        get { return new ExtensionRequest(RequestCmdTags.LOG_TO_SERVER, _log); }
    }

    public static void SendMessage(SFSObject log)
    {
        new LogToServerRequest(log).Send();
    }

    protected override string Dump
    {
        get { return "LogToServerRequest"; }
    }
}
