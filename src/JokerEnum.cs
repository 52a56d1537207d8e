namespace JokerEnum
{
    /// <summary>
    /// Where the client is, as the scenes and the game server's room state tell it.
    /// </summary>
    public enum ClientGameState
    {
        GS_BACK_FROM_OFFLINE,
        /// <summary>
        /// A room waiting for its next game ("r-gstate" 1).
        /// </summary>
        GS_IN_GAME_WAITING = 1
    }
}
