/// <summary>
/// Holds the string command tags for casino server responses, such as decor change, level-up, image
/// display and received gifts.
/// </summary>
public class CasinoResponseCmdTags
{
    public const string CHANGE_DECOR = "s-cdcor";
    public const string SYSTEM_USER_TOOLTIP = "s-um-popup";
    public const string SHOW_IMAGE = "s-img";
    public const string LEVEL_UP = "s-levelup";
    //TOY
    public const string RECEIVED_TOY = "s-sgift";
    public const string SYSTEM_USER_FLY_TEXT = "s-fly-text";
}
