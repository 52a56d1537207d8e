/// <summary>
/// Base of the per-game text classes; each reads its strings from the localization table.
/// </summary>
public class Language
{
    public static string ALL_IN { get { return Localization.Get("ALL_IN"); } }
    public static string BET { get { return Localization.Get("BET"); } }
    public static string CHIP { get { return Localization.Get("CHIP"); } }
    public static string FC_INSTALL { get { return Localization.Get("FC_INSTALL"); } }
    public static string FC_RECEIVE_BONUS { get { return Localization.Get("FC_RECEIVE_BONUS"); } }
    public static string KICK_CONFIRM { get { return Localization.Get("KICK_CONFIRM"); } }
    public static string KICK_YES { get { return Localization.Get("KICK_YES"); } }
    public static string NOT_ENOUGH_MONEY { get { return Localization.Get("NOT_ENOUGH_MONEY"); } }
    public static string NO_READY { get { return Localization.Get("NO_READY"); } }
    public static string SAM_CARD_INVALID { get { return Localization.Get("SAM_CARD_INVALID"); } }

    /// <summary>
    /// The shown name of a game id, e.g. "BACAY" is key GAME_NAME_BACAY.
    /// </summary>
    public static string GetGameName(string gameId)
    {
        return Localization.Get("GAME_NAME_" + gameId);
    }
}
