using Sfs2X.Entities.Data;
using UnityEngine;
using TienLen.Command;

namespace TienLen
{
	/// <summary>
	/// Shows a penalty without chip animation: refreshes both users' info and marks only the
	/// punisher's seat with a fault.
	/// </summary>
	public class TLSubPunishResponse:TLBaseResponse
	{
		private BaseAnimation _animation;
		public int plusUserIndex,subUserIndex;
		public TLSubPunishResponse() : base()
		{
		
		}
		
		public override void UpdateBusiness()
		{
			SFSObject dataObject = (SFSObject)evt.Params["params"];
			int punisherId = dataObject.GetInt(TLPunishParams.SMARTFOX_PUNISHER_ID);
			int punishedId = dataObject.GetInt(TLPunishParams.SMARTFOX_ACTOR_ID);
			// Here too the punisher takes the sub index and the punished user the plus index.
			subUserIndex = TLUserUtils.GetLocalPosition(SmartFoxConnection.Connection.UserManager.GetUserById(punisherId));
			plusUserIndex = TLUserUtils.GetLocalPosition(SmartFoxConnection.Connection.UserManager.GetUserById(punishedId));
			
			Debug.Log("SubPunishResponse");
		}
		
		public override void UpdateGUI()
		{
			tlAvatarController.UpdateUserInfo(plusUserIndex);
			tlAvatarController.UpdateUserInfo(subUserIndex);
			// All fault marks are cleared first so only one seat shows a fault after this message.
			for(int i=0;i<4;i++)
			{
				tlAvatarController.ShowFault(i,false);
			}
			tlAvatarController.ShowFault(subUserIndex,true);
			tlAvatarController.UpdateAvatarContainer();
		}
		
		public static void RunMessage(Sfs2X.Core.BaseEvent baseEvent, BaseScene gameScene)
		{
			var response = new TLSubPunishResponse ();
			response.SetParams (baseEvent,gameScene);
			response.Run (true);
		}
		
		protected override string Dump { get { return "SubPunishResponse"; } }
	}
}
