using JokerEnum;

/// <summary>
/// State shared by every scene of the client.
/// </summary>
public class Context
{
    /// <summary>
    /// This client's platform info, picked once by platform and Config.multiExe.
    /// </summary>
    public static BaseGameInfo GameInfo = BaseGameInfo.ForPlatform();

    /// <summary>
    /// Set by a scene before it leaves, so the next scene knows where the player comes from.
    /// </summary>
    public static ClientGameState clientGameState;
}
