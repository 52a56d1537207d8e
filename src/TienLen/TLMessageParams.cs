namespace TienLen
{
	/// <summary>
	/// Game-specific subtype of MessageParams; it adds nothing of its own.
	/// </summary>
	public class TLMessageParams : MessageParams
	{
		public TLMessageParams()
		{
		}
	}
}
