/*
 * Sends a check action as a task-coded object to the room extension command without a waiting
 * indicator; the private constructor makes SendMessage the only entry point.
 */
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

using UnityEngine;

public class LiengCheckRequest : BaseRequest{

	private LiengCheckRequest(){
		isShowWaiting = false;
	}

	protected override IRequest Request {
		get {
			ISFSObject data = new SFSObject ();
			data.PutInt ("task", LiengUserTask.CHECK);
			return new ExtensionRequest (LiengRequestCmdTags.ROOM_COMMAND, data);
		}
	}

	public static void SendMessage(){
		new LiengCheckRequest ().Send ();
	}

	protected override string Dump {
		get {
			return GetType ().Name;
		}
	}
}
