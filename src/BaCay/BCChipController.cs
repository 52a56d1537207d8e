/*
 * Keeps the chip display in step with the server: each player's bet chips come from the "betChip"
 * user variable and the pot from the "r-pot" room variable. A full repaint redraws every player's
 * bet and then the pot. At the end of a round, all seat stacks can be moved into the pot
 * container, and the pot can be emptied.
 */
using System.Collections.Generic;
using Casino;
using Sfs2X.Entities;
using UnityEngine;
using DG.Tweening;

namespace BaCay
{
    public class BCChipController : CasinoChipController
    {
        GameScene _bcGameScene;
        /// <summary>
        /// Resolved lazily from the same GameObject and cached once found. If the component is
        /// missing, the lookup is repeated on each access.
        /// </summary>
        protected override GameScene GameScene
        {
            get
            {
                if(_bcGameScene == null)
                {
                    _bcGameScene = GetComponent<BCGameScene>();
                }
                return _bcGameScene;
            }
        }

        public CasinoChipContainer potChipContainerScipts;

        public override int GetCasinoLocalPosition(User user)
        {
            return BCUserUtils.GetLocalPosition(user);
        }

        /// <summary>
        /// Assumes the seat chip container array lines up with local positions, as
        /// RepaintUserBetChip also does.
        /// </summary>
        public void MoveAllChipToPot()
        {
            for (int i = 0; i < chipContainerScipts.Length; i++)
            {
                chipContainerScipts[i].MoveAllChipTo(potChipContainerScipts);
            }
        }

        public void RepaintPot()
        {
            potChipContainerScipts.ChipValue = BCRoomUtils.GetPotchip();
        }

        /// <summary>
        /// Skips users without a seat (-1) and bets of zero or less. In those cases the seat's
        /// container is left as it was, so clearing happens elsewhere; for example, RepaintScene
        /// removes all chips first.
        /// </summary>
        public void RepaintUserBetChip(User user)
        {
            int casinoLocalPosition = GetCasinoLocalPosition(user);
            if(casinoLocalPosition != -1)
            {
                int betChip = BCUserUtils.GetBetChip(user);
                if(betChip > 0)
                {
                    chipContainerScipts[casinoLocalPosition].ChipValue = betChip;
                    chipContainerScipts[casinoLocalPosition].RepaintChipValue(false);
                    chipContainerScipts[casinoLocalPosition].SetAvtive(true);
                }
            }
        }

        public void RepaintAllUserBetChip()
        {
            List<User> playerList = RoomUtils.GetPlayerList();
            foreach(User player in playerList)
            {
                RepaintUserBetChip(player);
            }
            // The pot is repainted after the players, so one call refreshes every chip display.
            RepaintPot();
        }

        public void ResetPot()
        {
            potChipContainerScipts.RemoveAllChip(true);
        }
    }
}
