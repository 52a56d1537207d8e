namespace Sam {
    /// <summary>
    /// A new round: the played cards go back to the deck, the hand to beat is cleared so the
    /// leader may play anything, and every fold and fault mark is hidden.
    /// </summary>
    public class SAMResetCycleResponse : SAMBaseResponse {
        public override void UpdateBusiness() {
        }

        public override void UpdateGUI() {
            samCardController.EvalueResult = null;
            samCardController.MoveHistoryCardToDeck();
            for (int i = 0; i < 4; i++) {
                samAvatarController.ShowFold(i, false);
                samAvatarController.ShowFault(i, false);
            }
        }

        public static void RunMessage(Sfs2X.Core.BaseEvent baseEvent, BaseScene gameScene) {
            SAMResetCycleResponse response = new SAMResetCycleResponse();
            response.SetParams(baseEvent, gameScene);
            response.Run(true);
        }

        protected override string Dump {
            get { return "ResetCycleResponse"; }
        }
    }
}
