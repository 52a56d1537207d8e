using Sfs2X.Core;
using Sfs2X.Entities.Data;
using UnityEngine;

namespace FreeChip
{
	public class FreeChipInstallResponse : BaseResponse
	{
		private SFSArray _arrObject;

		/// <summary>
		/// Keeps only the p-data array. UpdateGUI passes it to the box to rebuild the rows.
		/// </summary>
		public override void UpdateBusiness(){
			SFSObject obj = (SFSObject)evt.Params ["params"];
			Debug.Log("FreeChipInstallResponse = " + obj.GetDump());
			_arrObject = (SFSArray)obj.GetSFSArray("p-data");
		}
		
		public override void UpdateGUI(){
			// Finds the box by prefab path and expects a FreeChipInstallBox on it.
			StaticGameObject.GetGameObject("Prefabs/FreeChip/Boxs/FreeChipInstallBox").GetComponent<FreeChipInstallBox>().ShowFreeChipInstall(_arrObject);
		}
		
		public static void RunMessage(BaseEvent evt, BaseScene gameScene){
			BaseResponse rel = new FreeChipInstallResponse ();
			rel.SetParams (evt, gameScene);
			rel.Run (true);
		}
		
		protected override string Dump {
			get {
				return this.GetType ().Name;
			}
		}
	}

	public class UserInstallResponse : BaseResponse
	{
		private SFSArray _arrObject;
		
		public override void UpdateBusiness(){
			SFSObject obj = (SFSObject)evt.Params ["params"];
			Debug.Log("FreeChipInstallResponse = " + obj.GetDump());
			_arrObject = (SFSArray)obj.GetSFSArray("p-data");
		}
		
		public override void UpdateGUI(){
			StaticGameObject.GetGameObject("Prefabs/FreeChip/Boxs/FreeChipInstallBox").GetComponent<FreeChipInstallBox>().ShowFreeChipInstall(_arrObject);
		}
		
		public static void RunMessage(BaseEvent evt, BaseScene gameScene){
			BaseResponse rel = new UserInstallResponse ();
			rel.SetParams (evt, gameScene);
			rel.Run (true);
		}
		
		protected override string Dump {
			get {
				return this.GetType ().Name;
			}
		}
	}
}
