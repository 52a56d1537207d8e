/// <summary>
/// Two string key constants, one for an id and one for a chip amount.
/// </summary>
public class SAMLoserBuderShitParams {
    public const string SMARTFOX_ID = "lbs-id";
    public const string CHIP = "lbs-chip";
}
