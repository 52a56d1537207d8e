using System.Collections.Generic;
using Casino;
using Sfs2X.Entities;

namespace Sam {
    public class SAMUserUtils : CasinoUserUtils {
        public static int GetLocalPosition(User user) {
            return GetLocalPosition(user, 4);
        }

        /// <summary>
        /// The local hand as '-'-joined codes ("3s-4c"). The client keeps it in the user's
        /// properties (set by the deal or at a join, trimmed by each play).
        /// </summary>
        public static string GetListCardProperty(User user) {
            if (user.Properties.ContainsKey(CasinoUserProperties.LIST_CARD)) {
                string cards = (string)user.Properties[CasinoUserProperties.LIST_CARD];
                if (!string.IsNullOrEmpty(cards)) {
                    return cards;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// At a join: the hand the server holds in the user variable of the same name.
        /// </summary>
        public static void ReadListCardVariable(User user) {
            if (user.ContainsVariable(CasinoUserProperties.LIST_CARD)) {
                SetListCardProperty(user, user.GetVariable(CasinoUserProperties.LIST_CARD).GetStringValue());
            }
        }

        public static void SetListCardProperty(User user, string cards) {
            user.Properties[CasinoUserProperties.LIST_CARD] = cards;
        }

        /// <summary>
        /// Removes the played codes from the stored hand.
        /// </summary>
        public static void UpdateListCardProperty(User user, string playedCards) {
            List<string> hand = new List<string>(GetListCardProperty(user).Split('-'));
            foreach (string code in playedCards.Split('-')) {
                hand.Remove(code);
            }
            hand.RemoveAll(string.IsNullOrEmpty);
            SetListCardProperty(user, string.Join("-", hand.ToArray()));
        }
    }
}
