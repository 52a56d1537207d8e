/// <summary>
/// String keys for a punish message: punisher id, actor id, reason and chip amount.
/// </summary>
public class SAMPunishParams {
    public const string SMARTFOX_PUNISHER_ID = "sfsPunisherId";
    public const string SMARTFOX_ACTOR_ID = "sfsActorId";
    public const string PUNISH_REASON = "punish";
    public const string PUNISH_CHIP = "chip";
}
