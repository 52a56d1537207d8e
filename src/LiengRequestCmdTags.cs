/*
 * Adds the room command name that the shown Lieng check, fold and raise requests are all sent
 * under.
 */
using UnityEngine;

public class LiengRequestCmdTags : RequestCmdTags {
	public const string ROOM_COMMAND = "c-room-command";
}
