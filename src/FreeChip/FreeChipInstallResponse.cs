/*
 * Handles the server's replies that carry the offer list. UpdateBusiness pulls the "p-data" array
 * out of the event's "params" object. UpdateGUI hands that array to the FreeChipInstallBox found
 * at its prefab path, which rebuilds the list. UpdateGUI needs UpdateBusiness to have filled _rows
 * first. RunMessage is the entry point: it creates a response, attaches the event and scene, and
 * runs it.
 */
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using UnityEngine;

namespace FreeChip
{
	public class FreeChipInstallResponse : BaseResponse
	{
		private SFSArray _rows;

		public override void UpdateBusiness(){
			SFSObject parameters = (SFSObject)evt.Params ["params"];
			Debug.Log("FreeChipInstallResponse = " + parameters.GetDump());
			_rows = (SFSArray)parameters.GetSFSArray("p-data");
		}
		
		public override void UpdateGUI(){
			StaticGameObject.GetGameObject("Prefabs/FreeChip/Boxs/FreeChipInstallBox").GetComponent<FreeChipInstallBox>().ShowFreeChipInstall(_rows);
		}
		
		public static void RunMessage(BaseEvent evt, BaseScene gameScene){
			BaseResponse response = new FreeChipInstallResponse ();
			response.SetParams (evt, gameScene);
			response.Run (true);
		}
		
		protected override string Dump {
			get {
				return this.GetType ().Name;
			}
		}
	}

	public class UserInstallResponse : BaseResponse
	{
		private SFSArray _rows;
		
		public override void UpdateBusiness(){
			SFSObject parameters = (SFSObject)evt.Params ["params"];
			// UserInstallResponse reads and shows rows exactly as FreeChipInstallResponse does,
			// even logging under that same label.
			Debug.Log("FreeChipInstallResponse = " + parameters.GetDump());
			_rows = (SFSArray)parameters.GetSFSArray("p-data");
		}
		
		public override void UpdateGUI(){
			StaticGameObject.GetGameObject("Prefabs/FreeChip/Boxs/FreeChipInstallBox").GetComponent<FreeChipInstallBox>().ShowFreeChipInstall(_rows);
		}
		
		public static void RunMessage(BaseEvent evt, BaseScene gameScene){
			BaseResponse response = new UserInstallResponse ();
			response.SetParams (evt, gameScene);
			response.Run (true);
		}
		
		protected override string Dump {
			get {
				return this.GetType ().Name;
			}
		}
	}
}
