using System.Collections.Generic;
using UnityEngine;
using TienLen.Command;
namespace TienLen
{
	/// <summary>
	/// Plays the sit-down animation unless one is already registered, so repeated messages do not
	/// stack effects.
	/// </summary>
	public class TLSitdownResponse : TLBaseResponse
	{
		public TLSitdownResponse() : base()
		{
			
		}
		
		public override void UpdateBusiness()
		{
		}
		
		public override void UpdateGUI()
		{
			if(!casinoAnimationDictionary.ContainsKey(TLConstant.AnimationType.SITDOW))
			{

				// Both callbacks free the SITDOW key; the second also repaints the scene.
				BaseAnimation animation = new TLSitdownAnimation(this, () => {
					casinoAnimationDictionary.Remove(TLConstant.AnimationType.SITDOW);
				}, () => {
					casinoAnimationDictionary.Remove(TLConstant.AnimationType.SITDOW);
					tlGameScene.RepaintScene("SitdownResponse");				
				}); 
				
				casinoAnimationDictionary.Add(TLConstant.AnimationType.SITDOW, animation);
				
				animation.Run();				
			}
			else 
				Debug.Log("Hieu ung da ton tai");
		}
		public static void RunMessage(Sfs2X.Core.BaseEvent baseEvent, BaseScene gameScene)
		{
			var response = new TLSitdownResponse ();
			response.SetParams (baseEvent,gameScene);
			response.Run (true);
		}
		protected override string Dump { get { return "EndGameResponse"; } }
	}

}
