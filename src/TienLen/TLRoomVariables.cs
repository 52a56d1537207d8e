namespace TienLen
{
	/// <summary>
	/// Adds the room variable key that holds the card history.
	/// </summary>
	public class TLRoomVariables : Casino.CasinoRoomVariables
	{
		public const string HISTORY_CARDS = "r-hCards";
		
		public TLRoomVariables()
		{
		}
	}
}
