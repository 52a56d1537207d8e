using Casino;
using Sfs2X.Entities;
using UnityEngine;

namespace Lieng
{
	/// <summary>
	/// Typed views of the scene and its controllers, read through the response, and the turn
	/// hand-over that check, raise and fold share.
	/// </summary>
	public abstract class LiengBaseAnimation : CasinoBaseAnimation
	{
		public LiengGameScene liengGameScene { get { return ((LiengBaseResponse)baseResponse).liengGameScene; } }
		public LiengCardController liengCardController { get { return ((LiengBaseResponse)baseResponse).liengCardController; } }
		public LiengAvatarController liengAvatarController { get { return ((LiengBaseResponse)baseResponse).liengAvatarController; } }
		public LiengChipController liengChipController { get { return ((LiengBaseResponse)baseResponse).liengChipController; } }

		/// <summary>
		/// The next player's countdown starts. When that player is me, the amount owed
		/// (previous player's bet less mine, at most my chips) becomes the call, the first button
		/// reads Call or Check, and the raise button turns to all-in when my chips cannot cover
		/// the call.
		/// </summary>
		protected void HandOver(int nextPosition, int previousBet, int ownBet)
		{
			liengAvatarController.StartThinking(nextPosition, 0, Context.GetGroupThinkingTimeByGroup(Context.currentGroupIndex), true);

			User me = SmartFoxConnection.Connection.MySelf;
			if (nextPosition < 0 || nextPosition != LiengUserUtils.GetLocalPosition(me))
			{
				liengGameScene.EnableFunctionButton(false);
				return;
			}

			int myChip = JokerUserUtils.GetChip(me);
			liengGameScene.callMoney = Mathf.Min(previousBet - ownBet, myChip);
			liengGameScene.checkButton.transform.FindChild("Label").GetComponent<UILabel>().text = liengGameScene.callMoney > 0 ? LiengLanguage.CALL : LiengLanguage.CHECK;
			liengGameScene.EnableFunctionButton(true);
			if (myChip <= previousBet - ownBet)
			{
				liengGameScene.raiseUIButton.transform.FindChild("Label").GetComponent<UILabel>().text = Language.ALL_IN;
			}
		}
	}
}
