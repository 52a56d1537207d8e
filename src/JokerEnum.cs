namespace JokerEnum
{
    /// <summary>
    /// Where the client is, as the scenes and the game server's room state tell it.
    /// </summary>
    public enum ClientGameState
    {
        GS_BACK_FROM_OFFLINE
    }
}
