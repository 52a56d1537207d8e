/*
 * Keys and type codes for free-chip offer records; GAME and APPLICATION are the values sent as
 * "type".
 */
using UnityEngine;

public class FreeChipInstallParams : JokerUserParams
{
	public const string ID = "id";
	public const string ICON = "icon";
	public const string DESCRIPTION = "description";
	public const string LINK = "link";
	public const int GAME = 0;
	public const int APPLICATION = 1;
	public const string STATUS = "u-status";
}
