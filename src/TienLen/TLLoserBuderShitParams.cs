namespace TienLen
{
	/// <summary>
	/// Keys of the server data object for this message: user id and chip amount.
	/// </summary>
	public class TLLoserBuderShitParams
	{
		public const string SMARTFOX_ID = "lbs-id";
		public const string CHIP = "lbs-chip";
		
		public TLLoserBuderShitParams()
		{
		}
	}
}
