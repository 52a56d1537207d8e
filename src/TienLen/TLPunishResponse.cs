using System.Collections.Generic;
using Sfs2X.Entities.Data;
using UnityEngine;
using TienLen.Command;

namespace TienLen
{
	/// <summary>
	/// Handles a server penalty message: one seat gains chips, another loses them, and an animation
	/// is shown.
	/// </summary>
	public class TLPunishResponse:TLBaseResponse
	{
		private BaseAnimation _animation;
		public int plusUserIndex,subUserIndex;
		public int reason,chip;
		public TLPunishResponse() : base()
		{
		
		}
		
		public override void UpdateBusiness()
		{
			SFSObject dataObject = (SFSObject)evt.Params["params"];
			int punisherId = dataObject.GetInt(TLPunishParams.SMARTFOX_PUNISHER_ID);
			int punishedId = dataObject.GetInt(TLPunishParams.SMARTFOX_ACTOR_ID);
			// The punished actor maps to the plus index and the punisher to the sub index, so the
			// names follow the chip flow, not the roles.
			plusUserIndex = TLUserUtils.GetLocalPosition(SmartFoxConnection.Connection.UserManager.GetUserById(punishedId));
			subUserIndex = TLUserUtils.GetLocalPosition(SmartFoxConnection.Connection.UserManager.GetUserById(punisherId));
			reason = dataObject.GetInt(TLPunishParams.PUNISH_REASON);
			chip = dataObject.GetInt(TLPunishParams.PUNISH_CHIP);
		}
		
		public override void UpdateGUI()
		{
			// Both callbacks remove the PUNISH entry so a later penalty can add its own; only the
			// second one repaints the scene.
			_animation = new TLPunishAnimation(this,() => {
				casinoAnimationDictionary.Remove(TLConstant.AnimationType.PUNISH);
			},()=>{
				casinoAnimationDictionary.Remove(TLConstant.AnimationType.PUNISH);
				tlGameScene.RepaintScene("PunishResponse");
			});
			// A penalty still showing is finished first, so a second one can take the key.
			tlGameScene.AnimationDictionary.ForceCompleteAnimation(TLConstant.AnimationType.PUNISH);
			tlGameScene.AnimationDictionary.Add(TLConstant.AnimationType.PUNISH,_animation);
			_animation.Run();
		}
		
		public static void RunMessage(Sfs2X.Core.BaseEvent baseEvent, BaseScene gameScene)
		{
			var response = new TLPunishResponse ();
			response.SetParams (baseEvent,gameScene);
			response.Run (true);
		}
		
		protected override string Dump { get { return "PunishResponse"; } }
	}
}
