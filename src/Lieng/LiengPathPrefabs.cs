/*
 * Resource paths for the decor and friend box prefabs, both under the Tienlen folder.
 */
using UnityEngine;

namespace Lieng {
	public class LiengPathPrefabs : PathPrefabs {
		public const string DECOR_BOX 				= "Prefabs/Tienlen/Boxs/DecorBox";
		public const string FRIEND_BOX 				= "Prefabs/Tienlen/Boxs/FriendBox";
	}
}
