namespace TienLen
{
    /// <summary>
    /// Localized strings for this game: the same as the Sam table's.
    /// </summary>
    public class TLLanguage : SAMLanguage
    {
    }
}
