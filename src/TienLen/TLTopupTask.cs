namespace TienLen
{
	/// <summary>
	/// Game-specific subtype of TopupTask; it adds nothing of its own.
	/// </summary>
	public class TLTopupTask : TopupTask
	{
		public TLTopupTask()
		{
		}
	}
}
