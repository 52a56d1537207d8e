/*
 * Enumerations for table message kinds and toy items whose numeric codes start at 3.
 */
using UnityEngine;

namespace Casino {
	public class CasinoEnum
	{
		public enum CasinoTableMessageType {
			chat,
			tooltip,
		}

		public enum CasinoGameToyItems {
			/// <summary>
			/// Members after this one count up by one, so EggItem is 4 and FlowerItem is 9.
			/// </summary>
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
