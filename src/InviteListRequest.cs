using Sfs2X.Entities.Data;
using Sfs2X.Requests;

/// <summary>
/// Asks for the players who can be invited to the table; they come back as a user list.
/// </summary>
public class InviteListRequest : BaseRequest
{
    private InviteListRequest()
    {
        isShowWaiting = true;
    }

    protected override IRequest Request
    {
        get { return new ExtensionRequest(CommonCmdTags.USER_LIST, new SFSObject()); }
    }

    public static void SendMessage()
    {
        new InviteListRequest().Send();
    }

    protected override string Dump
    {
        get { return "InviteListRequest"; }
    }
}
