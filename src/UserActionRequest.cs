using Sfs2X.Entities.Data;
using Sfs2X.Requests;

/// <summary>
/// A play or pass at the Tien Len and Sam tables: "data" holds the played cards joined by '-'
/// ("7s-7h"); an empty object is a pass. No waiting overlay.
/// </summary>
public class UserActionRequest : BaseRequest
{
    private readonly ISFSObject _data;

    private UserActionRequest(ISFSObject data)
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
        new UserActionRequest(data).Send();
    }

    protected override string Dump
    {
        get { return "UserActionRequest"; }
    }
}
