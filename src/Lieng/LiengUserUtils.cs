/*
 * Card and seat helpers for Lieng users. Card strings come either from the server-set userCard
 * variable or from the locally written userCard property, and seats map through the seven-position
 * table.
 */
using Sfs2X.Entities;
using Casino;

namespace Lieng {
	public class LiengUserUtils : CasinoUserUtils{
		public const int INVALID_CARD_COUNT = 0;
		public const string INVALID_LIST_CARD = "";

		/// <summary>
		/// Maps a user to one of the LiengConstant.TOTAL_POSITION local seats.
		/// </summary>
		public static int GetLocalPosition(User user)
		{
			return CasinoUserUtils.GetLocalPosition (user, LiengConstant.TOTAL_POSITION);
		}

		/// <summary>
		/// Counts the dash-separated parts, so "Ks-7h-Ac" gives 3. A missing variable gives 0, but
		/// an empty string still splits into one part and gives 1.
		/// </summary>
		public static int GetCardCount(User user)
		{
			if (user.ContainsVariable ("userCard")) {
				return user.GetVariable ("userCard").GetStringValue ().Split ('-').Length;
			} else {
				return INVALID_CARD_COUNT;
			}
		}

		public static string GetListCard(User user)
		{
			if (user.ContainsVariable ("userCard")) {
				return user.GetVariable ("userCard").GetStringValue ();
			} else {
				return string.Empty;
			}
		}

		/// <summary>
		/// Writes to the local player's properties, which GetListCardProperties reads back; the
		/// variable-based getters do not see this value.
		/// </summary>
		public static void SetCard(string cardData) {
			User myUser = SmartFoxConnection.Connection.MySelf;
			if (myUser.Properties.ContainsKey ("userCard")) {
				myUser.Properties["userCard"] = cardData;
			} else {
				myUser.Properties.Add ("userCard", cardData);
			}
		}

		public static void SetCardProperties(int _id, string cardData) {
			User user = SmartFoxConnection.Connection.UserManager.GetUserById(_id);
			if (user.Properties.ContainsKey ("userCard")) {
				user.Properties ["userCard"] = cardData;
			} else {
				user.Properties.Add ("userCard", cardData);
			}
		}

		/// <summary>
		/// ToString is called on the stored object, and a missing key returns an empty string.
		/// </summary>
		public static string GetListCardProperties(User user)
		{
			if (user.Properties.ContainsKey ("userCard")) {
				return user.Properties ["userCard"].ToString();
			} else {
				return string.Empty;
			}
		}

	}
}
