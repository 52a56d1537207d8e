/*
 * Sit-down animation for Tien Len. Run passes the normal completion and a 1.5-second duration to
 * the avatar controller, which rotates the seat container. The class has no sequence of its own,
 * so CompeleteDotween finishes every active DOTween tween.
 */
using Casino;

using DG.Tweening;
using UnityEngine;
using TienLen;

namespace TienLen
{
    public class TLSitdownAnimation : TLBaseAnimation
    {
        float _duration = 1.5f;
        public TLSitdownAnimation(TLSitdownResponse sitDownResponse, Context.OnDeletegateNone onComplete, Context.OnDeletegateNone onForceComplete)
        {
            baseResponse = sitDownResponse;
            onNormalComplete = onComplete;
            this.onForceComplete = onForceComplete;
        }

        TLSitdownResponse _tlSitdownResponse
        {
            get { return (TLSitdownResponse)baseResponse; }
        }

        #region implemented abstract members of BaseAnimation

        public override void Run()
        {
            tlAvatarController.RotateAvatarContainer(onNormalComplete, _duration);
        }

        protected override void CompeleteDotween()
        {
            DOTween.CompleteAll();
        }
        #endregion
    }
}
