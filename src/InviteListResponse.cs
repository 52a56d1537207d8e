/*
 * Handles a server event carrying a user list for invitations: UpdateBusiness stores the "users"
 * parameter, and UpdateGUI hands it to the InviteBox component on a loaded prefab. RunMessage
 * creates the response, binds event and scene, then runs it.
 */
using UnityEngine;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;
using System.Collections.Generic;
public class InviteListResponse : BaseResponse {
	private List<User> _userList;
	public InviteListResponse() : base() {

	}

	public override void UpdateBusiness ()
	{
		// The cast throws if "users" holds anything other than a List<User>, and UpdateGUI relies
		// on this field having been set here first.
		_userList = (List<User>)evt.Params ["users"];
	}

	public override void UpdateGUI ()
	{
		// In the MainMenu scene the list is received but not shown.
		if (Context.SceneName != "MainMenu") {
			StaticGameObject.GetGameObject ("Prefabs/Joker2x/Boxs/InviteBox").GetComponent<InviteBox> ().ShowListInvite (_userList);
		}
	}	

	public static void RunMessage (BaseEvent evt, BaseScene gameScene) {			
		BaseResponse response = new InviteListResponse ();
		response.SetParams (evt, gameScene);
		response.Run (true);
	}

	protected override string Dump {
		get {
			return "InviteListResponse";
		}
	}

}
