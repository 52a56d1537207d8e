/*
 * Reacts to a failed room join entirely within UpdateBusiness, leaving UpdateGUI empty: it logs
 * every event parameter, then sends the scene back to the main menu with the server's message.
 * Error code 500 takes the ForceShowMainmenuAndTopup path, and any other code the plain
 * ForceShowMainmenu path.
 */
using UnityEngine;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;

public class JoinRoomErrorResponse : BaseResponse
{	
	public JoinRoomErrorResponse() : base()
	{	
	}

	public override void UpdateBusiness ()
	{
		foreach(string key in evt.Params.Keys){
			Debug.Log(" key: " + key + " |value: " + evt.Params[key]);
		}
		string message = (string)evt.Params ["errorMessage"];
		// Unboxing to short throws InvalidCastException unless the code arrives boxed as a short,
		// not as an int or another numeric type.
		short errorCode = (short) evt.Params ["errorCode"];
		switch (errorCode) {
		case 500:
			((GameScene)baseScene).ForceShowMainmenuAndTopup(message);
			break;	
		default:
			((GameScene)baseScene).ForceShowMainmenu(message);
			break;	
		}
	}
	
	public override void UpdateGUI ()
	{
	}	

	public static void RunMessage (BaseEvent baseEvent, BaseScene gameScene) {			
		BaseResponse response = new JoinRoomErrorResponse ();
		response.SetParams (baseEvent, gameScene);
		response.Run (true);
	}

	
	protected override string Dump {
		get {
			return "JoinRoomErrorResponse";
		}
	}


}
