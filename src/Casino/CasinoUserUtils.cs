/*
 * Static helpers that read per-user variables and return a sentinel when a variable is missing: 0
 * cards, a null decor path, a decor id of -1 and a position of -1. GetLocalPosition turns a server
 * seat into a seat relative to the local player. The local player is seat 0, and the others follow
 * around the table, wrapping at totalPosition.
 */
namespace Casino
{
    public class CasinoUserUtils : JokerUserUtils
    {
        public const int INVALID_CARD_COUNT = 0;
        public const int POSITION_INVALID = -1;

        /// <summary>
        /// The card and decor getters call the user directly, so they need a non-null user.
        /// </summary>
        public static int GetCardCount(Sfs2X.Entities.User user)
        {
            if (user.ContainsVariable(CasinoUserVariables.USER_VARIABLE_TOTAL_CARD))
            {
                return user.GetVariable(CasinoUserVariables.USER_VARIABLE_TOTAL_CARD).GetIntValue();
            }
            return INVALID_CARD_COUNT;
        }

        public static string GetDecorPath(Sfs2X.Entities.User user)
        {
            if (user.ContainsVariable(CasinoUserVariables.CURRENT_DECOR_PATH))
            {
                return user.GetVariable(CasinoUserVariables.CURRENT_DECOR_PATH).GetStringValue();
            }

            return null;
        }

        public static int GetDecorId(Sfs2X.Entities.User user)
        {
            if (user.ContainsVariable(CasinoUserVariables.CURRENT_DECOR_ID))
            {
                return user.GetVariable(CasinoUserVariables.CURRENT_DECOR_ID).GetIntValue();
            }

            return -1;
        }

        /// <summary>
        /// Unlike the other getters, this one accepts null and returns -1.
        /// </summary>
        public static int GetServerPosition(Sfs2X.Entities.User user)
        {
            if (user != null && user.ContainsVariable(CasinoUserVariables.POSITION))
            {
                return user.GetVariable(CasinoUserVariables.POSITION).GetIntValue();
            }
            return POSITION_INVALID;
        }

        public static int GetLocalPosition(Sfs2X.Entities.User user, int totalPosition)
        {
            if (user == null)
            {
                return POSITION_INVALID;
            }

            int selfPos = GetServerPosition(SmartFoxConnection.Connection.MySelf);
            int userPosition = GetServerPosition(user);

            if (userPosition == POSITION_INVALID)
            {
                return POSITION_INVALID;
            }

            // This test comes after the position test, so even the local player gets -1 when they
            // have no position variable.
            if (user.IsItMe)
            {
                return 0;
            }

            // When the local player has no seat, the other user's server seat is returned
            // unchanged.
            if (selfPos == POSITION_INVALID)
            {
                return userPosition;
            }

            // For example, with 6 seats, self at 4 and the user at 1, the result is 1 - 4 = -3,
            // then 6 - 3 = 3. With self at 1 and the user at 4, it is 3 directly.
            int localPos = userPosition - selfPos;
            if (localPos < 0)
            {
                localPos = totalPosition + localPos;
            }
            return localPos;
        }
    }
}
