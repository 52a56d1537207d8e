using Casino;
using Sfs2X.Entities;

namespace Poker
{
    /// <summary>
    /// Each seat's bet in front of it ("betChip") and the pot ("r-pot") they go into at the end of
    /// a betting round.
    /// </summary>
    public class PokerChipController : CasinoChipController
    {
        PokerGameScene _pokerGameScene;
        protected override GameScene GameScene
        {
            get
            {
                if (_pokerGameScene == null)
                {
                    _pokerGameScene = GetComponent<PokerGameScene>();
                }
                return _pokerGameScene;
            }
        }

        public CasinoChipContainer potChipContainerScipts;

        public override int GetCasinoLocalPosition(User user)
        {
            return PokerUserUtils.GetLocalPosition(user);
        }

        /// <summary>
        /// Every seat's chips fly into the pot, which gains their value as they land.
        /// </summary>
        public void MoveChipToPot()
        {
            for (int i = 0; i < chipContainerScipts.Length; i++)
            {
                chipContainerScipts[i].MoveAllChipTo(potChipContainerScipts);
            }
        }

        public override void RepaintChip()
        {
            RemoveAllChip();
            foreach (User player in RoomUtils.GetPlayerList())
            {
                int location = GetCasinoLocalPosition(player);
                int betChip = PokerUserUtils.GetBetChip(player);
                if (location > -1 && betChip > 0)
                {
                    SetChipValue(location, betChip);
                    RepaintChip(location);
                }
            }
            potChipContainerScipts.ChipValue = PokerRoomUtils.GetPotChip();
            potChipContainerScipts.RepaintChipValue();
        }
    }
}
