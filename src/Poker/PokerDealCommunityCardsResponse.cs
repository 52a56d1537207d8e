using Sfs2X.Core;
using Sfs2X.Entities.Data;

namespace Poker
{
    /// <summary>
    /// The flop, turn or river (PokerConstant.DEAL_COMMUNITY_CARDS).
    /// </summary>
    public class PokerDealCommunityCardsResponse : PokerBaseResponse
    {
        public string[] communityCards;
        public int dealCardRound;

        public override void UpdateBusiness()
        {
            SFSObject dt = (SFSObject)evt.Params["params"];
            communityCards = dt.GetUtfString("listCard").Split('-');
            dealCardRound = dt.GetInt("round");
        }

        public override void UpdateGUI()
        {
            casinoAnimationDictionary.ForceCompleteAnimation();
            BaseAnimation animation = new PokerDealCommunityCardAnimation(this, () =>
            {
                casinoAnimationDictionary.Remove(PokerConstant.AnimationType.DEAL_COMMUNITY_CARD);
            }, () =>
            {
                casinoAnimationDictionary.Remove(PokerConstant.AnimationType.DEAL_COMMUNITY_CARD);
                pokerGameScene.RepaintScene("PokerDealCommunityCardsResponse");
            });
            casinoAnimationDictionary.Add(PokerConstant.AnimationType.DEAL_COMMUNITY_CARD, animation);
            animation.Run();
        }

        public static void RunMessage(BaseEvent evt, BaseScene gameScene)
        {
            BaseResponse response = new PokerDealCommunityCardsResponse();
            response.SetParams(evt, gameScene);
            response.Run(true);
        }
    }
}
