namespace Poker
{
    /// <summary>
    /// Seats, timings in seconds and animation keys of the hold'em table.
    /// </summary>
    public static class PokerConstant
    {
        public const int TOTAL_POSITION = 5;
        public const float DEAL_COMMUNITY_CARD_FLY_TIME = 0.3f;
        public const float DEAL_COMMUNITY_CARD_FLIP_DELAY = 0.2f;

        /// <summary>
        /// The flop, turn and river: params "listCard" (the new cards, e.g. "Ah-Kd-2c") and "round"
        /// (1 flop, 2 turn, 3 river).
        /// </summary>
        public const string DEAL_COMMUNITY_CARDS = "s-dealCommunityCards";

        /// <summary>
        /// Keys into the animation dictionary; each type can be tracked only once at a time.
        /// </summary>
        public static class AnimationType
        {
            public static int DEALCARD = 1;
            public static int DEAL_COMMUNITY_CARD = 2;
        }
    }
}
