/*
 * Adapts the casino avatar controller to the Lieng table. Users are mapped to local seats through
 * LiengUserUtils, where -1 means the user has no seat on this table. RepaintAvatar runs the base
 * repaint and then RepaintDealer, which clears every dealer marker before showing the one at the
 * dealer's seat. RepaintTimeThinking restarts the current actor's countdown at the time already
 * used.
 */
using Casino;
using Casino.Utilities;
using Sfs2X.Entities;
using UnityEngine;

namespace Lieng
{
	public class LiengAvatarController: CasinoAvatarController
	{
		private GameScene _liengGameScene;
		
		public LiengAvatarController()
		{

		}
		
		protected override GameScene GameScene
		{
			get
			{
				// The scene is looked up once on the same GameObject and cached; if no
				// LiengGameScene is there, this stays null and the lookup repeats on every access.
				if(_liengGameScene == null)
				{
					_liengGameScene = GetComponent<LiengGameScene>();
				}
				return _liengGameScene;
			}
		}
		
		public override int GetCasinoLocalPosition(User user)
		{
			return LiengUserUtils.GetLocalPosition(user);
		}
		
		public override void RepaintTimeThinking()
		{
			Debug.Log("RepaintTimeThinking");
			
            var actor = CasinoRoomUtils.GetActor("GET ACTOR");
			
            if (actor != null)
            {
				var timeThinking = Context.GetGroupThinkingTimeByGroup(Context.currentGroupIndex);
				// This is the part of the turn already used: with a 20-second limit and 12 seconds
				// remaining, the countdown resumes at 8 of 20.
				var passTimeThinking = timeThinking - CasinoRoomUtils.GetRemainThinkingTime();
				StopThinking("RepaintScene");
				
				// A seat of -1 means the actor is only watching, so no countdown is drawn.
				if (LiengUserUtils.GetLocalPosition(actor) == -1)
				{
					Debug.Log(actor.Id + " is viewer");
				}
				else
				{
					avatarContainerScipts[LiengUserUtils.GetLocalPosition(actor)].StartThinking(passTimeThinking, 
						timeThinking,
						true, 
						delegate (object thinkingParam)
						{
						}, 
						actor);
				}
			}
		}
		
		
		public void ShowTextBelow(int location, string text)
		{
			// Negative locations are ignored. A location at or past the number of seats throws,
			// because the array index is not checked.
			if (location >= 0) 
			{
				avatarContainerScipts[location].GetComponent<LiengAvatarContainer>().FlyTextModified(text);
			}
		}
		
		
		public void RepaintDealer()
		{
			Debug.Log("<color=blue>RepaintDealer</color>" + LiengUserUtils.GetLocalPosition(LiengRoomUtils.GetDealer()));
			
			var gameScene = (LiengGameScene)GameScene;
			//Hide hết dealer sprite đi trước để đỡ bị set nhìn nó bẩn
			for (int i = 0; i < avatarContainerScipts.Length; i++)
			{
				var container = (LiengAvatarContainer)avatarContainerScipts[i];
				// Every marker is hidden before one is shown, so the marker of an earlier dealer
				// cannot stay visible.
				container.ShowDealerSprite(false);
			}

			var dealerPosition = LiengUserUtils.GetLocalPosition(LiengRoomUtils.GetDealer());

			if (dealerPosition != -1)
			{
				var container = (LiengAvatarContainer)avatarContainerScipts[dealerPosition];
				container.ShowDealerSprite(true);
				gameScene.ChipController.SetActive(dealerPosition, false);
			}
		}

		public override void RepaintAvatar()
		{
			base.RepaintAvatar();
			RepaintDealer();
		}
		
	}
}
