namespace BaCay
{
    /// <summary>
    /// The "task" of a room command at this table.
    /// </summary>
    public enum BCActionType
    {
        RAISE = 0,
        DOWN_CARD = 1
    }
}
