using System.Collections.Generic;
using UnityEngine;
using TienLen.Command;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

namespace TienLen
{
	/// <summary>
	/// Handles a play or a pass by one user; a null card string means a pass.
	/// </summary>
	public class TLUserActionResponse : TLBaseResponse
	{	
		public User actedUser;
		public string cardActed;
		
		/// <summary>
		/// A value of -1 means no player sits on this side.
		/// </summary>
		public int localPosition = -1;//neu = -1 tuc la khong co nguoi choi phia nay
		
		public TLUserActionResponse() : base()
		{	
		}
		
		public override void UpdateBusiness()
		{	
			//lay userId
			SFSObject dataObject = (SFSObject)evt.Params["params"];			
			int userId = dataObject.GetInt("sfsId");
			cardActed = dataObject.GetUtfString("data");			
			actedUser = SmartFoxConnection.Connection.UserManager.GetUserById(userId);
			// For my own action, local card state is updated at once; for others, the GUI step
			// animates the play.
			if(actedUser!=null && actedUser.IsItMe)
			{	
				if(cardActed != null)
				{
					Debug.Log("===========UpdateListCardProperty "+cardActed);
					// A non-null string is a play of the listed cards, so my hand properties are
					// updated from it.
					TLUserUtils.UpdateListCardProperty(SmartFoxConnection.Connection.MySelf, cardActed);
				}
				else if(tlGameScene.playedCardFlag)
				{
					tlGameScene.RepaintScene("UserActionResponse");
				}
			}
		
			
		}
		
		public override void UpdateGUI()
		{
			Debug.Log("UserActionResponse: UpdateGUI");
			Debug.Log ("-log-UserActionResponse: cardActed:" + cardActed + ";actedUser:" + actedUser);
			if(actedUser!=null)
				localPosition = TLUserUtils.GetLocalPosition( actedUser );
			else
				localPosition = -1;
			
			// Other players' actions are drawn only when they map to a visible seat.
			if(actedUser!=null && !actedUser.IsItMe && localPosition>-1)
			{
				if(cardActed != null)
				{
					BaseAnimation animation ;
					
					animation = new TLUserActionAnimation(this,() => {
						casinoAnimationDictionary.Remove(TLConstant.AnimationType.USER_ACTION); 
					}, () => {
						casinoAnimationDictionary.Remove(TLConstant.AnimationType.USER_ACTION);
						tlGameScene.RepaintScene("UserActionResponse");												
					});
					
					// A play still flying is finished first, so the new one can take the key.
					casinoAnimationDictionary.ForceCompleteAnimation(TLConstant.AnimationType.USER_ACTION);
					casinoAnimationDictionary.Add(TLConstant.AnimationType.USER_ACTION, animation);
					
					animation.Run();
				}
				else 
				{
					Debug.Log("actedUser:" + actedUser + " fold");
					tlAvatarController.ShowFold(localPosition,true);
				}
			}
		}

		public static void RunMessage(Sfs2X.Core.BaseEvent baseEvent, BaseScene gameScene)
		{
			var response = new TLUserActionResponse ();
			response.SetParams (baseEvent,gameScene);
			response.Run (true);
		}
		
		protected override string Dump { get { return "UserActionResponse"; } }
		
	}
	
}
