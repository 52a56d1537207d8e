namespace Sam {
    /// <summary>
    /// RandomAxis and the other helpers come from CasinoUtils.
    /// </summary>
    public class SAMUtils : Casino.CasinoUtils {
    }
}
