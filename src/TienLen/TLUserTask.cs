namespace TienLen
{
	/// <summary>
	/// Game-specific subtype of UserTask; it adds nothing of its own.
	/// </summary>
	public class TLUserTask : UserTask
	{
		public TLUserTask()
		{
		}
	}
}
