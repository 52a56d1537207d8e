namespace BaCay
{
    /// <summary>
    /// Play starts once the cards are dealt: the raise ends, the flip and show buttons come on
    /// for a player holding cards, a tap flips one of your own cards, and the countdown starts.
    /// </summary>
    public class BCStartGameResponse : BCBaseResponse
    {
        public override void UpdateBusiness()
        {
        }

        public override void UpdateGUI()
        {
            casinoAnimationDictionary.ForceCompleteAnimation(BCConstant.AnimationType.DEALCARD);
            bcGameScene.EnableRaiseFunctionAction(false);
            bcGameScene.EnableCardFunctionAction(BCUserUtils.isPlaying());

            UICasinoGrid myCards = bcCardController.GetCardContainer(0);
            myCards.hasChildBoxCollider = true;
            myCards.ForceReposition();

            bcAvatarController.RepaintTimeThinking();
        }

        public static void RunMessage(Sfs2X.Core.BaseEvent baseEvent, BaseScene gameScene)
        {
            BaseResponse response = new BCStartGameResponse();
            response.SetParams(baseEvent, gameScene);
            response.Run(true);
        }

        protected override string Dump
        {
            get { return GetType().Name; }
        }
    }
}
