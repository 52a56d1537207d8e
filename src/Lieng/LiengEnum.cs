using UnityEngine;

namespace Lieng {
	public class LiengEnum
	{
		public enum LiengTableMessageType {
			chat,
			tooltip,
		}

		/// <summary>
		/// HandItem starts at 3 and the rest follow in order, so FlowerItem is 9.
		/// </summary>
		public enum LiengGameToyItems {
			HandItem = 3,
			EggItem,
			Grenade,
			Missile,
			BeerItem,
			KissItem,
			FlowerItem,
		}
	}
}
