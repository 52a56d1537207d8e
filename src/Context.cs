using JokerEnum;

/// <summary>
/// State shared by every scene of the client.
/// </summary>
public class Context
{
    /// <summary>
    /// Set by a scene before it leaves, so the next scene knows where the player comes from.
    /// </summary>
    public static ClientGameState clientGameState;
}
