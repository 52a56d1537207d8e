using Sfs2X.Entities.Match;
using Sfs2X.Requests;

/// <summary>
/// Asks for the players who can be invited to the table, those at no table; they come back as
/// the user list of a userFindResult (InviteListResponse).
/// </summary>
public class InviteListRequest : BaseRequest
{
    private InviteListRequest()
    {
        isShowWaiting = true;
    }

    protected override IRequest Request
    {
        get { return new FindUsersRequest(new MatchExpression(UserProperties.IS_IN_ANY_ROOM, BoolMatch.EQUALS, false)); }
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
