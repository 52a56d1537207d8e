/// <summary>
/// Holds string command tags for requests as compile-time constants. The values mix "c-", "b-",
/// "p-" and "bp-" prefixes, and the class has no other behaviour.
/// </summary>
public class RequestCmdTags
{
	public const string GAME_STATUS = "p-game-status";
	public const string ROOM_ADDED = "c-ra";
	public const string USER_INFO = "c-ui";
	public const string USER_ITEM = "c-item";
	public const string SIT_DOWN = "c-sd";
	public const string STAND_UP = "c-su";
	public const string ACTOR_ROTATED = "c-rar";
	public const string JOIN_ROOM = "c-join-room";
	public const string USER_READY = "c-ready";
	/// <summary>
	/// Same value as CommonCmdTags.USER_ACTION, so both names refer to one tag string.
	/// </summary>
	public const string USER_ACTION = "b-user-action";
	public const string LOG_TO_SERVER = "b-log-server";
	public const string KICK = "b-kick";
	public const string CHOOSE_GAME = "b-choose-game";
	public const string FEED_BACK = "c-feedback";
	public const string SHARE_CHIP	=	"bp-shareChip";
}
