/*
 * Reads Lieng room state from room variables: the local seats of all players, the dealer id and
 * user, and the pot size, with fallback values when the room or a variable is absent.
 */
using System.Collections.Generic;

using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using UnityEngine;
using Casino;

namespace Lieng {
	public class LiengRoomUtils : CasinoRoomUtils {

		/// <summary>
		/// -1 means no dealer. INVALID_POT_CHIP is never assigned, so a missing pot reads as 0.
		/// </summary>
		private static int INVALID_DEALER = -1;
		private static int INVALID_POT_CHIP;

		public static List<int> GetPlayerLocalPosition()
		{
			List<int> positions = new List<int>();

			// Spectators are skipped; only users flagged as players get a seat entry, in user-list
			// order.
			foreach(User user in RoomUtils.JoinedRoom.UserList) {
				if (user.IsPlayer) {
					positions.Add (LiengUserUtils.GetLocalPosition (user));
				}
			}

			return positions;
		}

		public static int GetDealerId()
		{
			if (RoomUtils.JoinedRoom != null && RoomUtils.JoinedRoom.ContainsVariable("r-dealerID")) {
				return RoomUtils.JoinedRoom.GetVariable("r-dealerID").GetIntValue();
			}
			return INVALID_DEALER;
		}

		public static User GetDealer()
		{
			int dealerId = GetDealerId ();
			Debug.Log ("<color=blue>dealerId</color>" + dealerId);
			// A missing dealer variable returns null without querying the user manager.
			if (dealerId != INVALID_DEALER) {
				return SmartFoxConnection.Connection.UserManager.GetUserById (dealerId);
			} else {
				return null;
			}
		}

		public static int GetPotchip()
		{
			if (RoomUtils.JoinedRoom != null && RoomUtils.JoinedRoom.ContainsVariable("r-pot")) {
				return RoomUtils.JoinedRoom.GetVariable("r-pot").GetIntValue();
			}

			return INVALID_POT_CHIP;
		}


	}
}
