using Sfs2X.Entities.Data;
using UnityEngine;
using TienLen.Command;
namespace TienLen
{
	/// <summary>
	/// Clears the table at the start of a new cycle: played cards return to the deck and every
	/// seat's fold and fault marks are hidden.
	/// </summary>
	public class TLResetCycleResponse:TLBaseResponse
	{
		public TLResetCycleResponse() : base()
		{
			
		}
		
		public override void UpdateBusiness()
		{
		}
		
		public override void UpdateGUI()
		{
			// Clearing the last evaluated play lets the next player lead freely instead of having
			// to beat it.
			tlCardController.EvalueResult = null;
			tlCardController.MoveHistoryCardToDeck();
			// Four is the fixed number of local seats.
			for(int i=0;i<4;i++)
			{
				tlAvatarController.ShowFold(i,false);
				tlAvatarController.ShowFault(i,false);
			}
		}
		public static void RunMessage(Sfs2X.Core.BaseEvent baseEvent, BaseScene gameScene)
		{
			var response = new TLResetCycleResponse ();
			response.SetParams (baseEvent,gameScene);
			response.Run (true);
		}
		protected override string Dump { get { return "ResetCycleResponse"; } }
	}
}
