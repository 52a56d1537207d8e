/*
 * Sends a fold action to the room extension as a task-coded object without showing a waiting
 * indicator; the private constructor leaves SendMessage as the only entry point.
 */
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

namespace Lieng {
	public class LiengFoldRequest : BaseRequest{
		private LiengFoldRequest(){
			isShowWaiting = false;
		}

		protected override IRequest Request {
			get {
				ISFSObject data = new SFSObject ();
				data.PutInt ("task", LiengUserTask.FOLD);
				return new ExtensionRequest (LiengRequestCmdTags.ROOM_COMMAND, data);
			}
		}

		public static void SendMessage(){
			new LiengFoldRequest ().Send ();
		}

		protected override string Dump {
			get {
				return GetType ().Name;
			}
		}

	}
}
