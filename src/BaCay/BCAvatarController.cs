/*
 * Controls the BaCay avatars: it finds the scene component on its own GameObject, maps users to
 * seats through BCUserUtils, and repaints the avatars, the raise timer and the dealer marker in
 * one pass.
 */
using UnityEngine;
using Casino;
using Sfs2X.Entities;

namespace BaCay{
	public class BCAvatarController : CasinoAvatarController {
		GameScene _bcGameScene;
		
		protected 	override		GameScene			GameScene							
		{
			get
			{
				if(_bcGameScene == null)
				{
					_bcGameScene = GetComponent<BCGameScene>();
				}
				return _bcGameScene;
			}
		}		

		public override int GetCasinoLocalPosition(User user) {
			return BCUserUtils.GetLocalPosition(user);
		}

		/// <summary>
		/// Restarts the raise timer with groupThinkingTime minus GetRemainThinkingTime; for example
		/// 15 and 4 give 11. On expiry it disables the raise and card buttons and, if it is still
		/// raise time and this player is playing and not the dealer, sends a raise of 0.
		/// </summary>
		public override  void RepaintTimeThinking(){
			BCGameScene bcGameScene = (BCGameScene)GameScene;
			int groupThinkingTime = Context.GetGroupThinkingTimeByGroup (Context.currentGroupIndex);
			int remainTime = groupThinkingTime - CasinoRoomUtils.GetRemainThinkingTime ();
			bcGameScene.timerController.StartRaise (remainTime, groupThinkingTime, delegate (object thinkingParam) {
				bcGameScene.EnableRaiseFunctionAction(false);
				bcGameScene.EnableCardFunctionAction(false);
				if(BCRoomUtils.GetRoomState() == BCGameSate.GameState.RAISE_TIME
				   && SmartFoxConnection.Connection.MySelf.Id != BCRoomUtils.GetDealerId()
				   && BCUserUtils.isPlaying()
				   )
				{
					BCRaiseRequest.SendMessage (0);
				}
				return;
			}, null);
		}

		/// <summary>
		/// Hides every dealer marker, then shows the one at the dealer's seat and turns that seat's
		/// chip container off. A position of -1 shows none.
		/// </summary>
		public void RepaintDealer(){
			BCGameScene bcGameScene = (BCGameScene)GameScene;
			for(int i = 0; i<avatarContainerScipts.Length; i++)
			{
				((BCAvatarContainer)avatarContainerScipts[i]).ShowDealerSprite (false);
			}
			int localDealerPosition = BCUserUtils.GetLocalPosition (BCRoomUtils.GetDealer());
			if(localDealerPosition != -1) {
				((BCAvatarContainer)avatarContainerScipts[localDealerPosition]).ShowDealerSprite(true);
				bcGameScene.ChipController.SetActive(localDealerPosition, false);
			}
		}

		public 	override 	void				RepaintAvatar						()
		{
			RepaintTimeThinking ();
			EmptyAvatarContainer ();
			RepaintAvatarButton ();
			RepaintActionButton ();
			RepaintDealer ();
		}
	}
}
