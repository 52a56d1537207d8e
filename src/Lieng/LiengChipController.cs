/*
 * Lieng chip controller that adds a shared pot container to the per-seat chip containers. Chips
 * move from the seats into the pot, and the pot's value and label are set from the room state or
 * from the caller.
 */
using Casino;
using Casino.Utilities;
using Sfs2X.Entities;
using UnityEngine;

namespace Lieng
{
	public class LiengChipController: CasinoChipController
	{
		private GameScene _liengGameScene;

		public CasinoChipContainer potChipContainerScipts;

		public LiengChipController()
		{

		}

		protected override GameScene GameScene
		{
			get
			{
				if(_liengGameScene == null)
				{
					_liengGameScene = GetComponent<LiengGameScene>();
				}
				return _liengGameScene;
			}
		}

		public override int GetCasinoLocalPosition(User user)
		{
			return LiengUserUtils.GetLocalPosition(user);
		}

		public float MoveAllChipToPot()
		{
			// Each call overwrites timeMove, so the result is the move time of the last seat
			// container, or 0 when there are none.
			float timeMove = 0f;
			for (int i=0; i<chipContainerScipts.Length; i++)
			{
				timeMove = chipContainerScipts[i].MoveAllChipTo(potChipContainerScipts);
			}

			return timeMove;
		}
		
		public void SetValueOfPotChipLbl(string _value)
		{
			// The label is enabled before its text is set, so the value shows even if the label
			// was disabled.
			potChipContainerScipts.transform.FindChild("ChipValueLabel").GetComponent<UILabel>().enabled = true;
			potChipContainerScipts.transform.FindChild("ChipValueLabel").GetComponent<UILabel>().text = _value;
		}
		
		public void RepaintPot()
		{
			// The pot value is read from room state, so it matches the server.
			potChipContainerScipts.ChipValue = LiengRoomUtils.GetPotchip();
			potChipContainerScipts.RepaintChipValue(false);
		}

		public void ResetPot()
		{
			potChipContainerScipts.RemoveAllChip(true);
		}
	}
}
