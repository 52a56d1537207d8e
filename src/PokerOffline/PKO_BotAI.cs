namespace PokerOffline
{
	/// <summary>
	/// A seat played by the computer.
	/// </summary>
	public class PKO_BotAI : PKO_Player
	{
	}
}
