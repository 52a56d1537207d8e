namespace TienLen
{
    /// <summary>
    /// The same four seats and hand property as the Sam table.
    /// </summary>
    public class TLUserUtils : Sam.SAMUserUtils
    {
    }
}
