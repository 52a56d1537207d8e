using Casino;
using DG.Tweening;
using Sfs2X.Entities;

namespace Lieng
{
    /// <summary>
    /// The ante: every player's stack is set to the room bet and its chips fly in from the avatar,
    /// then all stacks move into the pot. Forced, the chips go straight to the pot.
    /// </summary>
    public class LiengRaiseTimeChipAnimation : LiengBaseAnimation
    {
        Sequence _sequence;

        public LiengRaiseTimeChipAnimation(LiengRaiseTimeResponse raiseTimeResponse, Context.OnDeletegateNone onComplete, Context.OnDeletegateNone onForceComplete)
        {
            this.baseResponse = raiseTimeResponse;
            this.onNormalComplete = onComplete;
            this.onForceComplete = onForceComplete;
        }

        public override void Run()
        {
            liengAvatarController.RepaintDealer();
            int betChip = Context.GetBetRoomChipByGroup(Context.currentGroupIndex);
            foreach (User user in RoomUtils.GetPlayerList())
            {
                int localPosition = LiengUserUtils.GetLocalPosition(user);
                if (localPosition < 0)
                {
                    continue;
                }
                liengChipController.SetChipValue(localPosition, betChip);
                liengChipController.RepaintChip(localPosition, false);
                liengChipController.GetContainer(localPosition).DoAnimationMoveChip(liengAvatarController.GetTransform(localPosition).position);
            }

            _sequence = DOTween.Sequence();
            _sequence.InsertCallback(UIChipGrid.moveTime + LiengConstant.POT_CHIP_TIME_DELAY, delegate
            {
                MusicManager.instance.PlaySound(CasinoAudioClipName.soundChipMoveToPot);
                liengChipController.MoveAllChipToPot();
            });
            _sequence.InsertCallback(2 * UIChipGrid.moveTime + LiengConstant.POT_CHIP_TIME, delegate
            {
                if (onNormalComplete != null)
                {
                    onNormalComplete();
                }
            });
        }

        protected override void CompeleteDotween()
        {
            DOTween.CompleteAll();
            liengChipController.MoveAllChipToPot();
            DOTween.CompleteAll();
        }
    }
}
