/// <summary>
/// Holds string constants used as command tags. It has no state or methods, so other code reads
/// these values directly.
/// </summary>
public class CommonCmdTags
{
	public const string USER_MERGE = "b-um";
	public const string USER_UPDATE_PROFILE = "b-up";
	public const string TOPUP = "b-topup";
	public const string ITEM = "b-item";
	public const string USER_ACTION = "b-user-action";
	/// <summary>
	/// Holds the same string as ITEM, so comparing a tag against either constant gives the same
	/// result.
	/// </summary>
	public const string USER_ITEM = "b-item";
	public const string USER_LIST = "b-u-list";
	public const string INVITATION = "b-inv";
	public const string LANGUAGE = "b-language";
	public const string BACK_SERVER = "b-back-server";
	public const string PINGV2 = "b-pingv2";
	public const string PLAY_NOW = "bp-playnow";
	public const string ZONE_REQUEST = "b-zone-request";
}
