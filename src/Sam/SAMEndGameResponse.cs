using System.Collections.Generic;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using UnityEngine;

namespace Sam {
    /// <summary>
    /// End of game. Params: "endGameType" (1 normal, 11-15 instant win with the winner first),
    /// "endGameCards" (the instant winner's cards) and "data", one {sfsId, chip} per player with
    /// the chips won (positive) or lost. positionList and chipList are parallel, by local seat;
    /// players no longer known or without a seat are skipped.
    /// </summary>
    public class SAMEndGameResponse : SAMBaseResponse {
        public List<int> positionList = new List<int>();
        public List<long> chipList = new List<long>();
        public int endGameType;
        public string endGameCards = string.Empty;

        public override void UpdateBusiness() {
            SFSObject dt = (SFSObject)evt.Params["params"];
            if (dt.ContainsKey(SAMRoomParams.END_GAME_TYPE)) {
                endGameType = dt.GetInt(SAMRoomParams.END_GAME_TYPE);
            }
            if (dt.ContainsKey(SAMRoomParams.END_GAME_CARDS)) {
                endGameCards = dt.GetUtfString(SAMRoomParams.END_GAME_CARDS);
            }
            if (!dt.ContainsKey("data")) {
                return;
            }
            ISFSArray data = dt.GetSFSArray("data");
            for (int i = 0; i < data.Size(); i++) {
                ISFSObject row = data.GetSFSObject(i);
                int position = SAMUserUtils.GetLocalPosition(SAMRoomUtils.GetUser(row.GetInt("sfsId")));
                if (position > -1) {
                    positionList.Add(position);
                    chipList.Add(row.GetInt("chip"));
                }
            }
        }

        /// <summary>
        /// The Sam and Tien Len tables share this response; each plays its own end animation.
        /// </summary>
        public override void UpdateGUI() {
            casinoAvatarController.UpdateAvatarContainer();
            // Both endings send ready and clear the table; only the forced one repaints first.
            Context.OnDeletegateNone onComplete = () => {
                casinoAnimationDictionary.Remove(SAMConstant.AnimationType.ENDGAME);
                casinoGameScene.SendReadyRequestOnEndGame();
                casinoGameScene.ParticleController.ClearParticles();
                casinoGameScene.ClearAfterGameEnding();
            };
            Context.OnDeletegateNone onForceComplete = () => {
                casinoAnimationDictionary.Remove(SAMConstant.AnimationType.ENDGAME);
                casinoGameScene.RepaintScene("EndGameAnimation");
                casinoGameScene.SendReadyRequestOnEndGame();
                casinoGameScene.ParticleController.ClearParticles();
                casinoGameScene.ClearAfterGameEnding();
            };
            BaseAnimation animation = baseScene is SAMGameScene ? (BaseAnimation)new SAMEndGameAnimation(this, onComplete, onForceComplete)
                : new TienLen.TLEndGameAnimation(this, onComplete, onForceComplete);
            casinoAnimationDictionary.Add(SAMConstant.AnimationType.ENDGAME, animation);
            animation.Run();
        }

        public static void RunMessage(Sfs2X.Core.BaseEvent baseEvent, BaseScene gameScene) {
            SAMEndGameResponse response = new SAMEndGameResponse();
            response.SetParams(baseEvent, gameScene);
            response.Run(true);
        }

        protected override string Dump {
            get { return "EndGameResponse"; }
        }
    }
}
