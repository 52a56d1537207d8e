/*
 * Reads per-user game variables: seat, dealt card list, bet. It also decides whether the local
 * user is taking part in the round.
 */
using Casino;
using Sfs2X.Entities;
using Sfs2X.Entities.Variables;
using System;

namespace BaCay
{
    public class BCUserUtils : CasinoUserUtils
    {
        public const string INVALID_LIST_CARD = "";

        public static int GetLocalPosition(User user)
        {
            return GetLocalPosition(user, BCConstant.TOTAL_POSITION);
        }

        /// <summary>
        /// The list is dash-separated: "As-Kd-2c" gives 3. An empty string or a missing variable
        /// gives 0.
        /// </summary>
        public static int GetCardCount(User user)
        {
            if (user.ContainsVariable("listCard"))
            {
                string listCard = user.GetVariable("listCard").GetStringValue();
                return listCard.Equals(String.Empty) ? 0 : listCard.Split('-').Length;
            }
            else
                return 0;
        }

        public static string GetListCard(User user)
        {
            if (user.ContainsVariable("listCard"))
            {
                return user.GetVariable("listCard").GetStringValue();
            }

            return String.Empty;
        }

        public static int GetBetChip(User user)
        {
            if (user.ContainsVariable("betChip"))
            {
                return user.GetVariable("betChip").GetIntValue();
            }

            return 0;
        }

        /// <summary>
        /// With fewer than two players this is false, whatever the local user's "is-playing"
        /// variable says.
        /// </summary>
        public static bool isPlaying()
        {
            User me = SmartFoxConnection.Connection.MySelf;
            
            if(RoomUtils.GetPlayerCount() < 2) 
                return false;
        
            if (me.ContainsVariable("is-playing"))
            {
                return me.GetVariable("is-playing").GetBoolValue();
            }

            return false;
        }
    }
}
