namespace TienLen
{
    /// <summary>
    /// The same players and played-card history ("r-hCards") as the Sam table.
    /// </summary>
    public class TLRoomUtils : Sam.SAMRoomUtils
    {
    }
}
