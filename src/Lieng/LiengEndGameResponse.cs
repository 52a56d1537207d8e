/*
 * Handles the end-of-game message. UpdateBusiness walks the result rows, putting the winner's
 * chips, seat, rank and cards into single fields and each loser's values into parallel lists.
 * UpdateGUI refreshes avatars, clears tooltips and runs the end-game animation. Both callbacks
 * remove the ENDGAME key, send the ready request, clear particles and table state, and mark play
 * stopped; the second callback repaints the scene first.
 */
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Util;
using UnityEngine;

namespace Lieng {
	public class LiengEndGameResponse : LiengBaseResponse
	{
		public int winChip;
		public int endGameType;
		public int positionOfWinner = -1;
		public string winRankCard = string.Empty;
		public string cardOfWiner = string.Empty;
		public int idOfWinner = -1;

		/// <summary>
		/// The six loser lists stay index-aligned: entry i in each list belongs to the same loser,
		/// because all of them are appended together.
		/// </summary>
		public List<int> positionOfLoserList = new List<int>();
		public List<int> loseChipList = new List<int>();
		public List<int> returnedChip = new List<int>();
		public List<string> rankCardOfLoserList = new List<string>();
		public List<string> cardOflose = new List<string>();
		public List<int> idOfLose = new List<int>();

		public override void UpdateBusiness ()
		{

			ISFSObject dataObject = (SFSObject)evt.Params ["params"];
			ISFSArray rows = dataObject.GetSFSArray("data");

			if (rows.Size () > 0) {
				foreach(ISFSObject row in rows) {
					int sfsUserId = row.GetInt ("sfsId");
					int chips = row.GetInt ("chip");
					// An isWin value of 0 marks the winner in this code, and any other value is
					// handled as a loser.
					int isWin = row.GetInt ("isWin");
					User sfsUser = SmartFoxConnection.Connection.UserManager.GetUserById (sfsUserId);
					// Rows whose user is no longer known are skipped entirely, so they appear in
					// neither the winner fields nor the loser lists.
					if(sfsUser != null) {
						// If several rows have isWin 0, the last one overwrites the winner fields.
						if (isWin == 0) {
							winChip = row.GetInt ("winChip");
							positionOfWinner = LiengUserUtils.GetLocalPosition (sfsUser);
							winRankCard = row.GetUtfString ("cardRank");
							cardOfWiner = row.GetUtfString ("userCard");
							idOfWinner = sfsUserId;
						} else {
							// For losers, the same winChip key is read and stored as the amount
							// lost.
							int loseChip = row.GetInt ("winChip");
							int loserPosition = LiengUserUtils.GetLocalPosition (sfsUser);
							int _returnedChip = row.GetInt ("returnedChip");

							string rankCard = row.GetUtfString ("cardRank");
							string userCard = row.GetUtfString ("userCard");

							cardOflose.Add (userCard);
							loseChipList.Add (loseChip);
							positionOfLoserList.Add (loserPosition);
							returnedChip.Add (_returnedChip);
							rankCardOfLoserList.Add (rankCard);
							idOfLose.Add (sfsUserId);
						}
					}
				}
			}
		}

		public override void UpdateGUI ()
		{
			liengAvatarController.UpdateAvatarContainer ();
			liengAvatarController.ClearAllTooltip ();

			BaseAnimation animation = new LiengEndGameAnimation(this, delegate {
				casinoAnimationDictionary.Remove(LiengConstant.AnimationType.ENDGAME);
				liengGameScene.SendReadyRequestOnEndGame ();
				liengParticleController.ClearParticles();
				liengGameScene.ClearAfterGameEnding();
				liengGameScene.isPlay = false;
				Debug.Log ("EndGameAnimation complete");
			}, delegate {
				casinoAnimationDictionary.Remove(LiengConstant.AnimationType.ENDGAME);
				liengGameScene.RepaintScene ("EndGameAnimation");
				liengGameScene.SendReadyRequestOnEndGame ();
				liengParticleController.ClearParticles();
				liengGameScene.ClearAfterGameEnding();
				liengGameScene.isPlay = false;
				Debug.Log ("EndGameAnimation forcess");
			});
			casinoAnimationDictionary.Add (LiengConstant.AnimationType.ENDGAME, animation);
			animation.Run ();
		}

		protected override string Dump {
			get {
				return GetType ().Name;
			}
		}

		public static void RunMessage (BaseEvent baseEvent, BaseScene gameScene)
		{
			BaseResponse response = new LiengEndGameResponse();
			response.SetParams (baseEvent, gameScene);
			response.Run (true);
		}
	}
}
