namespace Sam
{
    /// <summary>
    /// Keys for a call value and for win, loss and chip lists; SAMUserActionResponse reads
    /// CALL_SAM.
    /// </summary>
    public class SamParams
    {
        public static string CALL_SAM = "call-sam";
        public static string LISTS_WIN = "lists-win";
        public static string LISTS_LOST = "lists-lost";
        public static string LISTS_CHIP = "lists-chip";
    }
}
