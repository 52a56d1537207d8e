/*
 * Static helpers that read game state from the joined room's variables and return a sentinel when
 * a variable is absent: -1 for the actor id, the deck count and the end-of-thinking time, and 0
 * for the remaining thinking time. GetActor resolves the actor id to a user through the
 * connection's user manager. GetRemainThinkingTime derives whole units left from the end time.
 * GetSortUserList orders the players by their local seat, starting from a given seat.
 */
using System;
using System.Collections.Generic;
using Sfs2X.Entities;
namespace Casino
{
    public class CasinoRoomUtils : RoomUtils
    {
        private const int INVALID_ACTORID = -1;
        private const int INVALID_DECK_COUNT = -1;
        private const int INVALID_END_THINKING = -1;
        private const int INVALID_REMAIN_THINKING = 0;

        public static int GetActorId()
        {
            // Only this getter checks JoinedRoom for null before reading its variable.
            if (JoinedRoom != null && JoinedRoom.ContainsVariable(CasinoRoomVariables.ACTOR_ID))
            {
                return JoinedRoom.GetVariable(CasinoRoomVariables.ACTOR_ID).GetIntValue();
            }
            return INVALID_ACTORID;
        }

        public static User GetActor(string debug)
        {
            int actorId = CasinoRoomUtils.GetActorId();
            if (actorId != INVALID_ACTORID)
            {
                return SmartFoxConnection.Connection.UserManager.GetUserById(actorId);
            }

            return null;
        }

        public static int GetDeckCount()
        {
            if (JoinedRoom.ContainsVariable(CasinoRoomVariables.DECK_COUNT))
            {
                return JoinedRoom.GetVariable(CasinoRoomVariables.DECK_COUNT).GetIntValue();
            }

            return INVALID_DECK_COUNT;
        }

        public static long GetEndThingingTime()
        {
            if (JoinedRoom.ContainsVariable(CasinoRoomVariables.END_THINGKING_TIME))
            {
                return Convert.ToInt64(JoinedRoom.GetVariable(CasinoRoomVariables.END_THINGKING_TIME).GetDoubleValue());
            }

            return INVALID_END_THINKING;
        }

        public static int GetRemainThinkingTime()
        {
            // The sentinel is checked before subtracting, so a missing end time gives 0 rather
            // than a large negative count.
            long endThingking = GetEndThingingTime();

            if (endThingking == INVALID_END_THINKING)
            {
                return INVALID_REMAIN_THINKING;
            }

            // The difference is cast to int and then integer-divided, so a difference of 5500
            // gives 5 and a difference of -1500 gives -1.
            return (int)(endThingking - DateUtils.CurrentTime) / 1000;
        }

        public static List<User> GetSortUserList(int position, int totalPosition)
        {
            List<User> listUser = GetPlayerList();

            // Seats at or after position are shifted down by totalPosition so they sort first.
            // With position 2 and 4 seats, local seats 2, 3, 0 and 1 become -2, -1, 0 and 1, which
            // gives the order 2, 3, 0, 1.
            listUser.Sort(delegate(User user1, User user2)
            {
                int pos1 = CasinoUserUtils.GetLocalPosition(user1, totalPosition);
                int pos2 = CasinoUserUtils.GetLocalPosition(user2, totalPosition);

                if (pos1 >= position)
                {
                    pos1 = pos1 - totalPosition;
                }

                if (pos2 >= position)
                {
                    pos2 = pos2 - totalPosition;
                }

                return pos1 - pos2;
            });

            return listUser;
        }
    }
}
