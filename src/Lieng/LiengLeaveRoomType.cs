/*
 * Integer codes 0 through 4 for the ways a player leaves a Lieng room.
 */
using UnityEngine;

namespace Lieng {
	public class LiengLeaveRoomType
	{
		public const int INACTIVE = 0;
		public const int ACTIVE = 1;
		public const int NO_READY = 2;
		public const int NOT_ENOUGH_CHIP = 3;
		public const int KICK = 4;
	}
}
