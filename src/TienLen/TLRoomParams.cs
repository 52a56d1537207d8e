namespace TienLen
{
	/// <summary>
	/// Room data keys for the pot and end-of-game data, added to the base room keys.
	/// </summary>
	public class TLRoomParams : RoomParams
	{
		public const string POT_CHIP = "r-pot";
		public const string END_GAME_TYPE = "endGameType";
		public const string END_GAME_CARDS = "endGameCards";
		
		public TLRoomParams()
		{
		}
	}
}
