/*
 * Holds the command strings sent in the "cmd" field of free-chip zone requests.
 */
namespace FreeChip
{
	public class FreeChipCmdTags
	{
		public const string RECEIVE_BONUS = "s-fc-receive-bonus";
		public const string GET_FREECHIP = "s-get-fc-install";
		public const string FREECHIP_INSTALL = "s-fc-install";
	}
}
