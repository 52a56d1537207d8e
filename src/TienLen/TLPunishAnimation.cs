using Casino;

using DG.Tweening;
using UnityEngine;
using TienLen;

namespace TienLen
{
    /// <summary>
    /// Seat info updates at once; the sequence only delays completion.
    /// </summary>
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

        TLPunishResponse _tlPublicResponse
        {
            get { return (TLPunishResponse)baseResponse; }
        }

        #region implemented abstract members of TLBaseResponse

        public override void Run()
        {
            tlAvatarController.UpdateUserInfo(_tlPublicResponse.plusUserIndex);
            tlAvatarController.UpdateUserInfo(_tlPublicResponse.subUserIndex);
            // Holds the penalty display for 4 s before onNormalComplete.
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
