namespace TienLen
{
	/// <summary>
	/// Keys read from penalty messages by the punish and sub-punish handlers.
	/// </summary>
	public class TLPunishParams
	{
		public const string SMARTFOX_PUNISHER_ID = "sfsPunisherId";
		public const string SMARTFOX_ACTOR_ID = "sfsActorId";
		public const string PUNISH_REASON = "punish";
		public const string PUNISH_CHIP = "chip";
		
		public TLPunishParams()
		{
		}
	}
}
