using Sfs2X.Entities.Data;

namespace BaCay
{
    /// <summary>
    /// Raise time opens: the players' opening bets move in, the slider gets its range and quick
    /// values, raising is offered to the playing non-dealers and the countdown starts.
    /// </summary>
    public class BCRaiseTimeResponse : BCBaseResponse
    {
        private int _maxRaise;

        public override void UpdateBusiness()
        {
            SFSObject parameters = (SFSObject)evt.Params["params"];
            _maxRaise = parameters.GetInt("r-maxRaise");
        }

        public override void UpdateGUI()
        {
            // The last game's animations end before the new round is laid out.
            casinoAnimationDictionary.ForceCompleteAnimation();

            // As for a raise: four multiples of the room bet, then the max raise.
            int[] quickValues = new int[5];
            int roomBetChip = Context.GetBetRoomChipByGroup(Context.currentGroupIndex);
            for (int i = 0; i < quickValues.Length - 1; i++)
            {
                quickValues[i] = roomBetChip * (i + 1);
            }
            quickValues[4] = _maxRaise;
            bcGameScene.raiseUISlider.SetMinMaxValue(0, _maxRaise, quickValues, bcGameScene, "OnQuickRaiseButton");
            bcGameScene.EnableRaiseFunctionAction(_maxRaise > 0 && BCUserUtils.isPlaying());

            bcAvatarController.RepaintDealer();
            bcAvatarController.RepaintTimeThinking();

            BaseAnimation pAnimation = new BCRaiseTimeChipAnimation(this, () =>
            {
                casinoAnimationDictionary.Remove(BCConstant.AnimationType.RAISE_TIME);
            }, () =>
            {
                casinoAnimationDictionary.Remove(BCConstant.AnimationType.RAISE_TIME);
            });
            casinoAnimationDictionary.Add(BCConstant.AnimationType.RAISE_TIME, pAnimation);
            pAnimation.Run();
        }

        public static void RunMessage(Sfs2X.Core.BaseEvent baseEvent, BaseScene gameScene)
        {
            BaseResponse response = new BCRaiseTimeResponse();
            response.SetParams(baseEvent, gameScene);
            response.Run(true);
        }

        protected override string Dump
        {
            get { return GetType().Name; }
        }
    }
}
