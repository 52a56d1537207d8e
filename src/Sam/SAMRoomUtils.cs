using System;
using System.Collections.Generic;
using Casino;
using Sfs2X.Entities;

namespace Sam {
    public class SAMRoomUtils : CasinoRoomUtils {
        /// <summary>
        /// Local seats of the players; seats with no local position give -1.
        /// </summary>
        public static List<int> GetPlayerLocalPosition() {
            List<int> result = new List<int>();
            foreach (User user in RoomUtils.JoinedRoom.UserList) {
                if (user.IsPlayer) {
                    result.Add(SAMUserUtils.GetLocalPosition(user));
                }
            }
            return result;
        }

        public static User GetUser(int sfsId) {
            return SmartFoxConnection.Connection.UserManager.GetUserById(sfsId);
        }

        /// <summary>
        /// The plays on the table from room variable "r-hCards": plays in the order they were made,
        /// separated by ';', cards by '-' (e.g. "3s-4s-5s;7h-8h-9h"). Index 0 is the last play,
        /// 1 the one before; null when there is none.
        /// </summary>
        public static string[] GetHistoryCard(int index) {
            if (JoinedRoom == null || !JoinedRoom.ContainsVariable(SAMRoomParams.HISTORY_CARDS)) {
                return null;
            }
            string[] plays = JoinedRoom.GetVariable(SAMRoomParams.HISTORY_CARDS).GetStringValue().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            int i = plays.Length - 1 - index;
            return i < 0 ? null : plays[i].Split('-');
        }
    }
}
