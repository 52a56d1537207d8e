/*
 * Handles the deal message. UpdateBusiness stores the local player's dash-separated cards in user
 * properties and splits them. UpdateGUI plays the deal sound and runs the deal animation under the
 * DEALCARD key.
 */
using User = Sfs2X.Entities.User;
using UnityEngine;
using Sfs2X.Entities.Data;
using Sfs2X.Core;
using Casino;

namespace Lieng {
	public class LiengDealCardResponse : LiengBaseResponse {

		private string[] _cardArr = new string[0];

		public override void UpdateBusiness ()
		{
			// With fewer than two players this only logs an error, and parsing continues.
			if (RoomUtils.GetPlayerCount() < 2) {
				Debug.LogError ("Loi xay ra");
			}

			ISFSObject dataObject = (SFSObject)evt.Params ["params"];
			string cardStr = dataObject.GetUtfString ("s-dealCard");
			LiengUserUtils.SetCard (cardStr);
			// A string such as "Ks-7h-Ac" becomes three entries, which are later laid face up.
			_cardArr = cardStr.Split ('-');
		}

		public override void UpdateGUI ()
		{
			MusicManager.instance.PlaySound (CasinoAudioClipName.soundDealCard);

			BaseAnimation animation = new LiengDealCardAnimation (this, delegate {
				casinoAnimationDictionary.Remove (LiengConstant.AnimationType.DEALCARD);
			}, delegate {
				// Only this second callback repaints the scene and cards and places the split
				// cards face up starting at index 0.
				casinoAnimationDictionary.Remove (LiengConstant.AnimationType.DEALCARD);
				liengGameScene.RepaintScene ("DealCardResponse");
				liengCardController.RepaintCard (string.Empty);
				liengCardController.SetOpenCards (0, _cardArr);
				liengAvatarController.HideFlyText();
			});

			// Dictionary.Add throws if a DEALCARD entry is still registered, whereas the check,
			// fold and raise handlers test for the key first.
			casinoAnimationDictionary.Add (LiengConstant.AnimationType.DEALCARD, animation);
			animation.Run ();
		}

		public static void RunMessage (BaseEvent evt, BaseScene gameScene)
		{
			BaseResponse response = new LiengDealCardResponse();
			response.SetParams (evt, gameScene);
			response.Run (true);
		}

		protected override string Dump {
			get {
				return GetType ().Name;
			}
		}
	}
}
