/*
 * Holds the game's shared numbers: timing values, a chip count, the seat count used for local
 * positions, and the integer keys under which responses register running animations.
 */
namespace BaCay
{
    public class BCConstant
    {
        public const int WIN_CHIP_AMOUNT = 25;
        public const float WIN_CHIP_TIME = 3;
        public const float REPOSITION_TIME = 0.5f;
        public const float DEAL_CARD_TIME = 0.1f;
        public const float ITEM_SHOW_TIME = 4;
        public const float ITEM_FLY_TIME = 1f;
        public const float HIGH_LIGHT_CARD = 1f;
        public const float FIREWORK = 2f;
        /// <summary>
        /// The seat count used by BCUserUtils.GetLocalPosition and by BCGameScene.TotalSeat.
        /// </summary>
        public const int TOTAL_POSITION = 7;

        /// <summary>
        /// These values are keys into the response animation dictionary; each response adds and
        /// removes its animation under one of them.
        /// </summary>
        public static class AnimationType
        {
            //EVENT
            public static int DEALCARD = 1;
            public static int ENDGAME = 2;
            public static int SEND_ITEM = 3;
            public static int RAISE = 4;

            public static int RAISE_TIME = 5;
        }
    }
}
