/*
 * Defines three requests for the free-chip feature. Each wraps an SFSObject in an ExtensionRequest
 * sent under CommonCmdTags.ZONE_REQUEST, with "code" set to the free-chip zone and "cmd" choosing
 * the action. FreeChipInstallRequest asks for the offer list, InstallRequest is sent from OpenLink
 * before the offer link opens, and ReceiveBonusRequest claims the reward. Each is built only
 * through its static SendMessage, which creates and sends it in one step, and each turns on
 * isShowWaiting.
 */
using UnityEngine;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

namespace FreeChip
{
	public class FreeChipInstallRequest : BaseRequest {

		private SFSObject _req;

		/// <summary>
		/// "code" and "cmd" are added to the caller's own object, next to the type, p-page and
		/// p-length already put there by OnTabChange.
		/// </summary>
		private FreeChipInstallRequest(SFSObject req){
			req.PutUtfString("code", ZoneName.FREECHIP);
			req.PutUtfString("cmd", FreeChipCmdTags.GET_FREECHIP);
			this.isShowWaiting = true;
			_req = req;
		}
		
		protected override Sfs2X.Requests.IRequest Request {
			get {
				// A new ExtensionRequest is built each time Request is read.
				return new ExtensionRequest(CommonCmdTags.ZONE_REQUEST, _req);
			}
		}
		
		public static void SendMessage(SFSObject req){
			new FreeChipInstallRequest (req).Send ();
		}
		
		protected override string Dump {
			get {
				return this.GetType ().Name;
			}
		}
	}

	public class InstallRequest : BaseRequest
	{
		private SFSObject _req;
		private InstallRequest(int installID, int type)
		{
			_req = new SFSObject();
			_req.PutUtfString("code", ZoneName.FREECHIP);
			_req.PutUtfString("cmd", FreeChipCmdTags.FREECHIP_INSTALL);
			
			// The key is "id" from FreeChipInstallParams. The type is the offer's type as it came
			// in the record's "type" field.
			_req.PutInt(FreeChipInstallParams.ID, installID);
			_req.PutInt("type", type);
			
			this.isShowWaiting = true;
		}
		
		protected override IRequest Request {
			get {
				return new ExtensionRequest(CommonCmdTags.ZONE_REQUEST, _req);
			}
		}
		
		public static void SendMessage(int installID, int type){
			new InstallRequest (installID, type).Send ();
		}
		
		protected override string Dump {
			get {
				return this.GetType ().Name;
			}
		}
	}

	public class ReceiveBonusRequest : BaseRequest
	{
		private SFSObject _req;
		private ReceiveBonusRequest(int installID, int type)
		{
			_req = new SFSObject();
			_req.PutUtfString("code", ZoneName.FREECHIP);
			_req.PutUtfString("cmd", FreeChipCmdTags.RECEIVE_BONUS);
			
			// Same payload as InstallRequest; only the "cmd" value differs.
			_req.PutInt(FreeChipInstallParams.ID, installID);
			_req.PutInt("type", type);
			
			this.isShowWaiting = true;
		}
		
		protected override IRequest Request {
			get {
				return new ExtensionRequest(CommonCmdTags.ZONE_REQUEST, _req);
			}
		}
		
		public static void SendMessage(int installID, int type){
			new ReceiveBonusRequest (installID, type).Send ();
		}
		
		protected override string Dump {
			get {
				return this.GetType ().Name;
			}
		}
	}
}
