/*
 * Builds a raise request that carries the chip amount under "data" alongside the raise task, and
 * sends it to the room extension without a waiting indicator.
 */
using Sfs2X.Entities.Data;
using Sfs2X.Requests;


namespace Lieng {
	public class LiengRaiseRequest : BaseRequest{
		private int raiseChip;

		private LiengRaiseRequest(){
			isShowWaiting = false;
		}

		private LiengRaiseRequest(int raiseChip){
			this.raiseChip = raiseChip;
			isShowWaiting = false;
		}

		protected override IRequest Request {
			get {
				ISFSObject data = new SFSObject ();
				data.PutInt ("task", LiengUserTask.RAISE);
				data.PutInt ("data", raiseChip);
				return new ExtensionRequest (LiengRequestCmdTags.ROOM_COMMAND, data);
			}
		}

		public static void SendMessage(int raiseChip){
			// A zero or negative amount is dropped silently, and no request is sent.
			if (raiseChip > 0) {
				new LiengRaiseRequest (raiseChip).Send ();
			}
		}

		protected override string Dump {
			get {
				return GetType ().Name;
			}
		}
	}
}
