using UnityEngine;

namespace PokerOffline
{
	/// <summary>
	/// The five seats' avatar containers, by seat index (0 is you).
	/// </summary>
	public class PKO_AvatarController : MonoBehaviour
	{
		public PKO_AvatarContainer[] avatarContainers;

		public PKO_AvatarContainer GetAvatarContainer(int seat)
		{
			return avatarContainers[seat];
		}
	}
}
