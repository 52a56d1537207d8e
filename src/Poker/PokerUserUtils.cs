using Casino;
using Sfs2X.Entities;

namespace Poker
{
    /// <summary>
    /// Readers for the hold'em user variables: "listCard" (hole cards, "As-Kd") and "highCombo"
    /// (the cards the server names as the user's best hand, e.g. "As-Ad-Kc-Kh-Ks").
    /// </summary>
    public class PokerUserUtils : CasinoUserUtils
    {
        public static int GetLocalPosition(User user)
        {
            return GetLocalPosition(user, PokerConstant.TOTAL_POSITION);
        }

        /// <summary>
        /// The dash-separated cards of a user variable; empty when absent or empty.
        /// </summary>
        public static string[] GetCards(User user, string name)
        {
            if (user == null || !user.ContainsVariable(name) || string.IsNullOrEmpty(user.GetVariable(name).GetStringValue()))
            {
                return new string[0];
            }
            return user.GetVariable(name).GetStringValue().Split('-');
        }

        public static string[] GetMeHoldCard()
        {
            return GetCards(SmartFoxConnection.Connection.MySelf, "listCard");
        }

        public static string[] GetMeHighCombo()
        {
            return GetCards(SmartFoxConnection.Connection.MySelf, "highCombo");
        }

        public static int GetBetChip(User user)
        {
            return user.ContainsVariable("betChip") ? user.GetVariable("betChip").GetIntValue() : 0;
        }

        public static bool IsPlaying(User user)
        {
            return user.ContainsVariable("is-playing") && user.GetVariable("is-playing").GetBoolValue();
        }
    }
}
