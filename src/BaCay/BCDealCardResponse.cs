/*
 * Gives every game response typed access to the scene and its controllers. It also handles the
 * deal-card event. That handler finishes any running animations, stops the start timer, clears
 * flipped-card state, and blocks raising. It then plays a deal animation registered under the
 * DEALCARD key; that key is removed when the animation finishes.
 */
using Casino;
using DG.Tweening;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.SFSBuddy;
using Sfs2X.Util;

namespace BaCay
{
    public abstract class BCBaseResponse : CasinoBaseResponse
    {

        /// <summary>
        /// Each accessor is a plain cast, so using them with a scene that is not a BCGameScene
        /// throws InvalidCastException.
        /// </summary>
        public BCGameScene bcGameScene
        {
            get{ return (BCGameScene) baseScene;}
        }
        
        public BCCardController bcCardController
        {
            get { return (BCCardController)bcGameScene.CardController; }
        }

        public BCAvatarController bcAvatarController
        {
            get { return (BCAvatarController)bcGameScene.AvatarController; }
        }

        public BCParticleController bcParticleController
        {
            get { return (BCParticleController)bcGameScene.ParticleController; }
        }

        public BCChipController bcChipController
        {
            get { return (BCChipController)bcGameScene.ChipController; }
        }
    }

    public class BCDealCardResponse : BCBaseResponse
    {
        public override void UpdateBusiness()
        {
        }

        /// <summary>
        /// Order matters: pending animations are force-completed before the new deal animation is
        /// registered, so earlier effects end before cards are dealt.
        /// </summary>
        public override void UpdateGUI()
        {
            casinoAnimationDictionary.ForceCompleteAnimation();
            bcGameScene.timerController.StopRaising("StartGame");
            bcCardController.resetFlipedCard();
            // Raising is disabled when the deal starts, so no bet can be changed once cards are
            // out.
            bcGameScene.EnableRaiseFunctionAction(false);
            MusicManager.instance.PlaySound(CasinoAudioClipName.soundDealCard);
            // Both callbacks remove the DEALCARD entry; only the second also repaints the whole
            // scene from server state.
            BaseAnimation pAnimation = new BCDealCardAnimation(this, () =>
            {
                casinoAnimationDictionary.Remove(BCConstant.AnimationType.DEALCARD);
            }, () =>
            {
                casinoAnimationDictionary.Remove(BCConstant.AnimationType.DEALCARD);
                bcGameScene.RepaintScene("DealCardResponse");
            });
            // The animation is registered before Run, so it is already in the dictionary while it
            // plays.
            casinoAnimationDictionary.Add(BCConstant.AnimationType.DEALCARD, pAnimation);
            pAnimation.Run();
        }
        
        public static void RunMessage(Sfs2X.Core.BaseEvent evt, BaseScene gameScene)
        {
            BaseResponse response = new BCDealCardResponse();            
            response.SetParams(evt, gameScene);
            response.Run(true);
        }
        
        protected override string Dump
        {
            get { return GetType().Name; }
        }
    }
}
