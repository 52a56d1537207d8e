/*
 * Sends a USER_READY extension request with an empty payload; the private constructor makes
 * SendMessage the only entry point, and it clears isShowWaiting.
 */
using UnityEngine;
using Sfs2X;
using Sfs2X.Entities.Data;
using Sfs2X.Logging;
using Sfs2X.Requests;
public class UserReadyRequest : BaseRequest
{
	private UserReadyRequest () : base()
	{
		isShowWaiting = false;
	}

	protected override IRequest Request {
		get {
			// A new request object is built on each read of this property.
			return new ExtensionRequest (RequestCmdTags.USER_READY, new SFSObject());
		}
	}
		
	public static void SendMessage(){
		new UserReadyRequest ().Send ();
	}

	protected override string Dump {
		get {
			return "UserReadyRequest";
		}
	}
}
