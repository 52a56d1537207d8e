using Sfs2X.Core;

namespace Poker
{
    /// <summary>
    /// s-dealCard: a new hand. Your hole cards come from your "listCard" variable.
    /// </summary>
    public class PokerDealCardResponse : PokerBaseResponse
    {
        public override void UpdateBusiness()
        {
        }

        public override void UpdateGUI()
        {
            casinoAnimationDictionary.ForceCompleteAnimation();
            BaseAnimation animation = new PokerDealCardAnimation(this, () =>
            {
                casinoAnimationDictionary.Remove(PokerConstant.AnimationType.DEALCARD);
            }, () =>
            {
                casinoAnimationDictionary.Remove(PokerConstant.AnimationType.DEALCARD);
                pokerGameScene.RepaintScene("PokerDealCardResponse");
            });
            casinoAnimationDictionary.Add(PokerConstant.AnimationType.DEALCARD, animation);
            animation.Run();
        }

        public static void RunMessage(BaseEvent evt, BaseScene gameScene)
        {
            BaseResponse response = new PokerDealCardResponse();
            response.SetParams(evt, gameScene);
            response.Run(true);
        }
    }
}
