/*
 * String keys used to read server-side state. There is one user-property key for the card list,
 * room-variable keys for minimum chip, acting user id, end-of-thinking time and deck count, and
 * user-variable keys for seat, decor and total cards. The room and user helpers read these keys.
 */
namespace Casino
{
    public class CasinoUserProperties
    {
        public const string LIST_CARD = "listCard";
    }
    public class CasinoRoomVariables : JokerRoomVariables
    {
        public const string MIN_CHIP = "r-minChip";
        public const string ACTOR_ID = "r-actorId";
        public const string END_THINGKING_TIME = "r-ettime";
        public const string DECK_COUNT = "r-dcount";
    }

    public class CasinoUserVariables : JokerUserVariables
    {
        public const string POSITION = "position";
        public const string CURRENT_DECOR_ID = "currentDecorId";
        public const string CURRENT_DECOR_PATH = "currentDecorPath";
        public const string USER_VARIABLE_TOTAL_CARD = "totalCard";
    }
}
