using System.Collections.Generic;
using Casino;
using Sfs2X.Entities;

namespace Poker
{
    /// <summary>
    /// Readers for the hold'em room: the seated players and the room variables "r-pot" and
    /// "r-cCards" (the community cards on the table, "Ah-Kd-2c").
    /// </summary>
    public class PokerRoomUtils : CasinoRoomUtils
    {
        /// <summary>
        /// The local seats of the players in the hand, skipping those with no seat.
        /// </summary>
        public static List<int> GetPlayerLocalPosition()
        {
            List<int> result = new List<int>();
            foreach (User user in GetPlayerList())
            {
                int location = PokerUserUtils.GetLocalPosition(user);
                if (location > -1 && PokerUserUtils.IsPlaying(user))
                {
                    result.Add(location);
                }
            }
            return result;
        }

        public static int GetPotChip()
        {
            if (JoinedRoom != null && JoinedRoom.ContainsVariable("r-pot"))
            {
                return JoinedRoom.GetVariable("r-pot").GetIntValue();
            }
            return 0;
        }

        public static string[] GetCommunityCards()
        {
            if (JoinedRoom == null || !JoinedRoom.ContainsVariable("r-cCards") || string.IsNullOrEmpty(JoinedRoom.GetVariable("r-cCards").GetStringValue()))
            {
                return new string[0];
            }
            return JoinedRoom.GetVariable("r-cCards").GetStringValue().Split('-');
        }
    }
}
