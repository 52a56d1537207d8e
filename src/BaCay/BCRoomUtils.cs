/*
 * Reads the game's room variables with fallbacks, so callers never have to check whether a room is
 * joined. The dealer id falls back to -1 and becomes a null dealer. Pot and max bet fall back to
 * 0, and the state falls back to WAITING.
 */
using System.Collections.Generic;
using Casino;
using Sfs2X.Entities;
using Sfs2X.Entities.SFSBuddy;
using Sfs2X.Entities.Variables;

namespace BaCay
{
    public class BCRoomUtils : CasinoRoomUtils
    {
        private static int INVALID_DEALER = -1;
        /// <summary>
        /// Never assigned, so it holds the int default 0; GetMaxBetChip shares it as its fallback.
        /// </summary>
        private static int INVALID_POT_CHIP;

        /// <summary>
        /// Collects seats for every player in the joined room, in user-list order. A player without
        /// a seat adds whatever GetLocalPosition returns for it.
        /// </summary>
        public static List<int> GetPlayerLocalPosition()
        {
            List<int> result = new List<int>();
            foreach (User user in RoomUtils.JoinedRoom.UserList)
            {
                if (user.IsPlayer)
                {
                    result.Add(BCUserUtils.GetLocalPosition(user));
                }
            }
            return result;
        }

        public static int GetDealerId()
        {
            if (RoomUtils.JoinedRoom != null && RoomUtils.JoinedRoom.ContainsVariable("r-dealerID"))
            {
                return RoomUtils.JoinedRoom.GetVariable("r-dealerID").GetIntValue();
            }

            return INVALID_DEALER;
        }

        /// <summary>
        /// Returns null both when there is no "r-dealerID" variable and when the id cannot be
        /// resolved to a user.
        /// </summary>
        public static User GetDealer()
        {
            int dealerId = GetDealerId();

            if (dealerId != INVALID_DEALER)
            {
                return SmartFoxConnection.Connection.UserManager.GetUserById(dealerId);
            }
            else
                return null;
        }

        public static int GetPotchip()
        {
            if (RoomUtils.JoinedRoom != null && RoomUtils.JoinedRoom.ContainsVariable("r-pot"))
            {
                return RoomUtils.JoinedRoom.GetVariable("r-pot").GetIntValue();
            }

            return INVALID_POT_CHIP;
        }

        /// <summary>
        /// The raw integer is cast directly to the enum, so an unmatched server value becomes an
        /// unnamed enum value rather than an error.
        /// </summary>
        public static BCGameSate.GameState GetRoomState()
        {
            if (RoomUtils.JoinedRoom != null && RoomUtils.JoinedRoom.ContainsVariable("r-gstate"))
            {
                return (BCGameSate.GameState)RoomUtils.JoinedRoom.GetVariable("r-gstate").GetIntValue();
            }

            return BCGameSate.GameState.WAITING;
        }

        public static int GetMaxBetChip()
        {
            if (RoomUtils.JoinedRoom != null && RoomUtils.JoinedRoom.ContainsVariable("r-maxChip"))
            {
                return RoomUtils.JoinedRoom.GetVariable("r-maxChip").GetIntValue();
            }

            return INVALID_POT_CHIP;
        }
    }
}
