/*
 * Handles a fold message. UpdateBusiness reads the folding player, the next player, the bets and
 * the raise cap, and configures the raise slider only when the local player acts next. UpdateGUI
 * clears the folder's tooltip and runs a fold animation under the FOLD key. Seat positions stay -1
 * when users cannot be found.
 */
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

namespace Lieng {
	public class LiengFoldResponse : LiengBaseResponse {

		private int _action;
		private int _potChip;
		public int localPosition;
		public int chip;

		private User _user;
		private User _nextUser;
		public int nextUserLocalPosition = -1;
		public int _maxRaise;
		public int betChip;
		public int previousUserBetChip;

		public override void UpdateBusiness ()
		{
			ISFSObject dataObject = (SFSObject)evt.Params ["params"];

			int id = dataObject.GetInt ("sfsId");
			_user = SmartFoxConnection.Connection.UserManager.GetUserById (id);
			_maxRaise = dataObject.GetInt ("r-maxRaise");

			// The cap is limited to the local player's chips, so a cap of 4000 with 2500 chips
			// held gives 2500.
			if (JokerUserUtils.GetChip (SmartFoxConnection.Connection.MySelf) < _maxRaise) {
				_maxRaise = JokerUserUtils.GetChip (SmartFoxConnection.Connection.MySelf);
			}

			betChip = dataObject.GetInt ("r-nextUserBeted");
			previousUserBetChip = dataObject.GetInt ("r-previousUserBeted");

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

			// Slider setup is skipped unless the next actor is the local player, so other players'
			// turns leave the slider untouched.
			if (idNext == SmartFoxConnection.Connection.MySelf.Id) {
				int[] quickChipList = new int[5];
				int betRoomChip = Context.GetBetRoomChipByGroup(Context.currentGroupIndex);
				for (int i = 0; i < quickChipList.Length - 1; i++) {
					quickChipList[i] = betRoomChip * (i + 1);
				}
				quickChipList[4] = _maxRaise;
				// The amount owed becomes the slider minimum only when it is below the cap and the
				// previous bet is positive. A previous bet of 500, own bet of 200 and cap of 3000
				// give a minimum of 300. A previous bet of 0, or an owed amount of 3000 or more,
				// gives 0.
				if(previousUserBetChip - betChip < _maxRaise && previousUserBetChip > 0 ) {
					liengGameScene.raiseUISlider.SetMinMaxValueStyleLieng (previousUserBetChip - betChip, _maxRaise, quickChipList, liengGameScene, "OnQuickRaiseButton");
				} else {
					liengGameScene.raiseUISlider.SetMinMaxValueStyleLieng (0, _maxRaise, quickChipList, liengGameScene, "OnQuickRaiseButton");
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

			BaseAnimation animation = new LiengFoldAnimation (
				this, 
				delegate {
					casinoAnimationDictionary.Remove(LiengConstant.AnimationType.FOLD);
				}, 
				delegate {
					casinoAnimationDictionary.Remove(LiengConstant.AnimationType.FOLD);
				});
			// The animation is registered only if no FOLD entry exists, but it runs either way.
			if (!casinoAnimationDictionary.ContainsKey (LiengConstant.AnimationType.FOLD)) {
				casinoAnimationDictionary.Add (LiengConstant.AnimationType.FOLD, animation);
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
			BaseResponse response = new LiengFoldResponse();
			response.SetParams (baseEvent, gameScene);
			response.Run (true);
		}
	}
}
