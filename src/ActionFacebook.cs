/// <summary>
/// Kinds of Facebook action that a FacebookActionFinishCallabck reports as finished.
/// </summary>
public enum ActionFacebook
{
	JustLogin,

	PostScreenShot,

	InviteFriend,

	PostFeed,

	InviteFriendSelector
}
