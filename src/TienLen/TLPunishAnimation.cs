/*
 * Punish animation for Tien Len. Run refreshes the info of the two seats the response names, the
 * gaining and the losing one. It then schedules the normal completion 4 seconds into a sequence
 * that the constructor creates. CompeleteDotween completes that sequence at once instead of every
 * tween.
 */
using Casino;

using DG.Tweening;
using UnityEngine;
using TienLen;

namespace TienLen
{
    public class TLPunishAnimation : TLBaseAnimation
    {
        bool _isForceComplete;
        Sequence _sequence;

        public TLPunishAnimation(TLPunishResponse punishResponse, Context.OnDeletegateNone onComplete, Context.OnDeletegateNone onForceComplete)
        {
            baseResponse = punishResponse;
            onNormalComplete = onComplete;
            this.onForceComplete = onForceComplete;
            _sequence = DOTween.Sequence();
        }

        TLPunishResponse _tlPunishResponse
        {
            get { return (TLPunishResponse)baseResponse; }
        }

        #region implemented abstract members of BaseAnimation

        public override void Run()
        {
            tlAvatarController.UpdateUserInfo(_tlPunishResponse.plusUserIndex);
            tlAvatarController.UpdateUserInfo(_tlPunishResponse.subUserIndex);
            // The 4-second callback is the sequence's only item, so completing the sequence early
            // ends the wait.
            _sequence.InsertCallback(4, () => {
                if (onNormalComplete != null) {
                    onNormalComplete();
                }
            });
        }

        protected override void CompeleteDotween()
        {
            _isForceComplete = true;
            _sequence.Complete();
        }
        #endregion
    }
}
