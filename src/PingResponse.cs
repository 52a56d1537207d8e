/*
 * A response whose business and GUI steps do nothing; RunMessage still binds the event and scene
 * and calls Run, passing false where the other responses pass true.
 */
using UnityEngine;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
public class PingResponse : BaseResponse {
	public PingResponse() : base() {

	}
	
	public override void UpdateBusiness ()
	{
	
	
	}
	
	public override void UpdateGUI ()
	{

	}	
	
	public static void RunMessage (BaseEvent evt, BaseScene gameScene) {			
		BaseResponse response = new PingResponse ();
		response.SetParams (evt, gameScene);
		response.Run (false);
	}

	protected override string Dump {
		get {
			return "PingResponse";
		}
	}
}
