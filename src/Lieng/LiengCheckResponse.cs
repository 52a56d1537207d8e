/*
 * Handles a player's check message. UpdateBusiness reads the acting and next players, the bet
 * amounts and the raise cap, then resets the raise slider. UpdateGUI clears the actor's tooltip,
 * stops the thinking indicator and runs a check animation registered under the RAISE key.
 * RunMessage builds the response and runs it. Seat positions stay -1 when a user cannot be found.
 */
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using UnityEngine;

namespace Lieng {
	public class LiengCheckResponse : LiengBaseResponse {

		private int _action;
		private int _potChip;
		public int localPosition;
		public int chip;

		private User _user;
		private User _nextUser;
		public int nextUserLocalPosition = -1;
		public int maxRaise;
		public int betChip;
		public int previousUserBetChip;

		public override void UpdateBusiness ()
		{
			ISFSObject dataObject = (SFSObject)evt.Params ["params"];

			int id = dataObject.GetInt ("sfsId");
			_user = SmartFoxConnection.Connection.UserManager.GetUserById (id);
			maxRaise = dataObject.GetInt ("r-maxRaise");
			// The raise cap is limited to the local player's own chips, so a server cap of 5000
			// with 3000 chips held gives 3000.
			if (JokerUserUtils.GetChip (SmartFoxConnection.Connection.MySelf) < maxRaise) {
				maxRaise = JokerUserUtils.GetChip (SmartFoxConnection.Connection.MySelf);
			}

			localPosition = -1;
			if (_user != null) {
				localPosition = LiengUserUtils.GetLocalPosition (_user);
			}

			betChip = dataObject.GetInt ("r-nextUserBeted");
			previousUserBetChip = dataObject.GetInt ("r-previousUserBeted");

			int idNext = dataObject.GetInt ("r-nextUserId");
			// A negative next id skips the lookup, and nextUserLocalPosition keeps its default of
			// -1.
			if (idNext > -1) {
				_nextUser = SmartFoxConnection.Connection.UserManager.GetUserById(idNext);
				nextUserLocalPosition = -1;
				if (_nextUser != null) {
					nextUserLocalPosition = LiengUserUtils.GetLocalPosition (_nextUser);
				}
			}

			_action = dataObject.GetInt ("action");
			chip = dataObject.GetInt ("chip");
			_potChip = dataObject.GetInt ("r-pot");

			// The first four quick-raise buttons are one to four times the room bet, and the fifth
			// is the capped max raise. With a room bet of 100 and maxRaise 3000, the list is 100,
			// 200, 300, 400, 3000.
			int[] quickChipList = new int[5];
			int betRoomChip = Context.GetBetRoomChipByGroup (Context.currentGroupIndex);
			for (int i = 0; i < quickChipList.Length - 1; i++) {
				quickChipList [i] = betRoomChip * (i + 1);
			}
			quickChipList [4] = maxRaise;
			// Runs on every check, whoever acts next. The slider minimum is the amount still owed.
			liengGameScene.raiseUISlider.SetMinMaxValueStyleLieng (previousUserBetChip - betChip, maxRaise, quickChipList, liengGameScene, "OnQuickRaiseButton");
			liengGameScene.raiseUISlider.value = 0;
			liengGameScene.raiseUISlider.labelValue.text = "0";
			liengGameScene.allinLabel.text = Language.ALL_IN;
		}
			
		public override void UpdateGUI ()
		{
			if (localPosition > -1) {
				liengAvatarController.ClearTooltip (localPosition);
			}


			liengAvatarController.StopThinking ("Stop Thingking");

			BaseAnimation animation = new LiengCheckAnimation (
				this, 
				delegate {
					casinoAnimationDictionary.Remove(LiengConstant.AnimationType.RAISE);
				}, 
				delegate {
					casinoAnimationDictionary.Remove(LiengConstant.AnimationType.RAISE);
				});
			// The entry is added only if no RAISE animation is registered, but the new animation
			// runs either way; both of its callbacks remove the RAISE key.
			if (!casinoAnimationDictionary.ContainsKey (LiengConstant.AnimationType.RAISE)) {
				casinoAnimationDictionary.Add (LiengConstant.AnimationType.RAISE, animation);
			}
			animation.Run ();
		}

		protected override string Dump {
			get {
				return GetType ().Name;
			}
		}

		public static void RunMessage (BaseEvent baseEvent, BaseScene gameScene)
		{
			BaseResponse response = new LiengCheckResponse();
			response.SetParams (baseEvent, gameScene);
			response.Run (true);
		}
	}
}
