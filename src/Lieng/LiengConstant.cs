/*
 * Lieng timing values in seconds, chip counts for the pot and win effects, animation keys used
 * with the response animation dictionary, the seven-seat table size, and end-game result codes.
 */
namespace Lieng {
	public class LiengConstant
	{
		public const float POT_CHIP_TIME = 0.8f;
		public const float POT_CHIP_TIME_DELAY = 0.1f;
		public const int POT_CHIP_AMOUNT = 10;
		public const int WIN_CHIP_AMOUNT = 25;
		public const float WIN_CHIP_TIME = 3f;
		public const float DELAY_CHIP_TIME = 2f;
		public const float FLY_TEXT_TIME = 1.5f;
		public const float REPOSITION_TIME = 0.5f;

		public const float DEAL_CARD_TIME = 0.1f;

		public const float END_GAME_WAIT_FOR_ANIMATION_TIME = 1.5f;

		public const float TOOLTIP_SHOW_TIME = 4.0f;
		public const float IMAGE_SHOW_TIME = 4.0f;

		public const float ITEM_SHOW_TIME = 4.0f;
		public const float ITEM_FLY_TIME = 1.0f;

		public const float TIME_BETWEEN_CLICK_INVITE = 10.0f; // 10 seconds

		public static class AnimationType
		{
			/// <summary>
			/// These values are keys into casinoAnimationDictionary. PUNISH and SUB_PUNISH share 4,
			/// so they map to the same dictionary entry.
			/// </summary>
			public static int SITDOW = 0;
			public static int DEALCARD = 1;
			public static int ENDGAME = 2;

			public static int USER_ACTION = 3;

			public static int PUNISH = 4;
			public static int SUB_PUNISH = 4;
			public static int DEAL_CARD = 5;

			public static int SEND_ITEM = 6;

			public static int RAISE = 7;
			public static int RAISE_TIME = 8;
			public static int FOLD = 9;
		}

		/// <summary>
		/// Seat count passed to the shared local-position mapping in LiengUserUtils.
		/// </summary>
		public const int TOTAL_POSITION = 7;
	}

	public class LiengEndGameType
	{
		public const int STANDARD = 0;
		public const int ALL_WIN = 1;

		public const int WIN_FIRST_BEGIN = 10;

		public const int WIN_FIRST_ROYAL_FLUSH = 11;
		public const int WIN_FIRST_SIX_TWO_PAIR = 12;
		public const int WIN_FIRST_FOUR_OF_KIND_DUECE = 13;
		public const int WIN_FIRST_FOUR_OF_KIND_THREE = 14;
		public const int WIN_FIRST_STRAIGHT_TWO_PAIR = 15;
	}
}
