/// <summary>
/// Holds response command tag strings, each starting with "s-". Being const, the values are copied
/// into the code that uses them when that code is compiled.
/// </summary>
public class ResponseCmdTags
{
    public const string SYSTEM_MESSAGE  = "s-sysmessage";
    public const string LOAD_CONFIG = "s-loadconfig";
    public const string EXCEPTION = "s-exception";
    public const string DEAL_CARD = "s-dealCard";
    public const string START_GAME = "s-startGame";
	/// <summary>
	/// Differs from RequestCmdTags.ACTOR_ROTATED ("c-rar"), so the two names are not
	/// interchangeable.
	/// </summary>
	public const string ACTOR_ROTATED = "s-actorRotated";
	public const string RESET_CYCLE = "s-resetCycle";
    public const string END_GAME = "s-endGame";
    public const string PUNISH = "s-punish";
    public const string SUB_PUNISH = "s-sub-punish";
    public const string USER_LEAVE_ROOM="s-leave-room";
}
