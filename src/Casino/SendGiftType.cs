namespace Casino
{
    /// <summary>
    /// Tasks of the "b-item" request.
    /// </summary>
    public enum SendGiftType
    {
        SEND_GIFT = 1,
        CHANGE_DECOR = 2
    }
}
