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

        public override void UpdateGUI() {
            samAvatarController.UpdateAvatarContainer();
            // Both endings send ready and clear the table; only the forced one repaints first.
            BaseAnimation animation = new SAMEndGameAnimation(this, () => {
                casinoAnimationDictionary.Remove(SAMConstant.AnimationType.ENDGAME);
                samGameScene.SendReadyRequestOnEndGame();
                samParticleController.ClearParticles();
                samGameScene.ClearAfterGameEnding();
            }, () => {
                casinoAnimationDictionary.Remove(SAMConstant.AnimationType.ENDGAME);
                samGameScene.RepaintScene("EndGameAnimation");
                samGameScene.SendReadyRequestOnEndGame();
                samParticleController.ClearParticles();
                samGameScene.ClearAfterGameEnding();
            });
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
