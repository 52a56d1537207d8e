/*
 * Handles a raise message. UpdateBusiness reads the raiser, the call flag, the raise amount, the
 * bets and the raise cap, and sets up the raise slider when the local player acts next. UpdateGUI
 * clears the raiser's tooltip, stops the thinking indicator and runs the raise chip animation
 * under the RAISE key. Seat positions stay -1 when users cannot be found.
 */
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

namespace Lieng {
	public class LiengRaiseResponse : LiengBaseResponse
	{

		private int _action;
		private int _potChip;
		public int localPosition;
		public int chip;
		public int raiseChip;

		private User _user;
		private User _nextUser;
		public int nextUserLocalPosition = -1;
		public int maxRaise;
		public bool isCalled;
		public int betChip;
		public int previousUserBetChip;

		public override void UpdateBusiness ()
		{
			ISFSObject dataObject = (SFSObject)evt.Params ["params"];

			int id = dataObject.GetInt ("sfsId");
			maxRaise = dataObject.GetInt ("r-maxRaise");
			isCalled = dataObject.GetBool ("s-isCall");

			// The cap is limited to the local player's chips, so a cap of 6000 with 1500 chips
			// held gives 1500.
			if (JokerUserUtils.GetChip (SmartFoxConnection.Connection.MySelf) < maxRaise) {
				maxRaise = JokerUserUtils.GetChip (SmartFoxConnection.Connection.MySelf);
			}
			betChip = dataObject.GetInt ("r-nextUserBeted");
			previousUserBetChip = dataObject.GetInt ("r-previousUserBeted");

			_user = SmartFoxConnection.Connection.UserManager.GetUserById (id);
			localPosition = -1;
			if (_user != null) {
				localPosition = LiengUserUtils.GetLocalPosition (_user);
			}

			int idNext = dataObject.GetInt ("r-nextUserId");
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
			raiseChip = dataObject.GetInt ("raiseChip");

			// Only the local player's own turn changes the slider, and other turns leave it as it
			// was.
			if (idNext == SmartFoxConnection.Connection.MySelf.Id) {
				int[] quickChipList = new int[5];
				int betRoomChip = Context.GetBetRoomChipByGroup(Context.currentGroupIndex);
				for (int i = 0; i < quickChipList.Length - 1; i++) {
					quickChipList[i] = betRoomChip * (i + 1);
				}
				quickChipList[4] = maxRaise;
				// Unlike the fold handler, this test does not require a positive previous bet. A
				// previous bet of 800, own bet of 300 and cap of 2000 give a minimum of 500. An
				// owed amount of 2000 or more gives 0.
				if(previousUserBetChip - betChip < maxRaise ) {
					liengGameScene.raiseUISlider.SetMinMaxValueStyleLieng (previousUserBetChip - betChip, maxRaise, quickChipList, liengGameScene, "OnQuickRaiseButton");
				} else {
					liengGameScene.raiseUISlider.SetMinMaxValueStyleLieng (0, maxRaise, quickChipList, liengGameScene, "OnQuickRaiseButton");
				}
				liengGameScene.raiseUISlider.value = 0;

				liengGameScene.allinLabel.text = Language.ALL_IN;
			}
		}

		public override void UpdateGUI ()
		{
			if (localPosition > -1) {
				liengAvatarController.ClearTooltip (localPosition);
			}

			liengAvatarController.StopThinking ("Stop Thingking");

			BaseAnimation animation = new LiengRaiseChipAnimation (
				this, 
				delegate {
					casinoAnimationDictionary.Remove(LiengConstant.AnimationType.RAISE);
				}, 
				delegate {
					casinoAnimationDictionary.Remove(LiengConstant.AnimationType.RAISE);
				});
			// The animation is registered only if no RAISE entry exists, but it runs either way.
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
			BaseResponse response = new LiengRaiseResponse();
			response.SetParams (baseEvent, gameScene);
			response.Run (true);
		}

	}
}
