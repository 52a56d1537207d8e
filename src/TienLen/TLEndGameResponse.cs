using System.Collections.Generic;
using Sfs2X.Entities.Data;

namespace TienLen
{
    /// <summary>
    /// End of game. Params: "endGameType" (1 normal, 11-15 instant win with the winner first),
    /// "endGameCards" (the instant winner's cards) and "data", one {sfsId, chip} per player with
    /// the chips won (positive) or lost. positionList and winChipList are parallel, by local seat;
    /// players no longer known or without a seat are skipped.
    /// </summary>
    public class TLEndGameResponse : TLBaseResponse
    {
        public List<int> positionList = new List<int>();
        public List<long> winChipList = new List<long>();
        public int endGameType;
        public string endGameCards = string.Empty;

        public override void UpdateBusiness()
        {
            SFSObject dt = (SFSObject)evt.Params["params"];
            if (dt.ContainsKey(TLRoomParams.END_GAME_TYPE))
            {
                endGameType = dt.GetInt(TLRoomParams.END_GAME_TYPE);
            }
            if (dt.ContainsKey(TLRoomParams.END_GAME_CARDS))
            {
                endGameCards = dt.GetUtfString(TLRoomParams.END_GAME_CARDS);
            }
            if (!dt.ContainsKey("data"))
            {
                return;
            }
            ISFSArray data = dt.GetSFSArray("data");
            for (int i = 0; i < data.Size(); i++)
            {
                ISFSObject row = data.GetSFSObject(i);
                int position = TLUserUtils.GetLocalPosition(TLRoomUtils.GetUser(row.GetInt("sfsId")));
                if (position > -1)
                {
                    positionList.Add(position);
                    winChipList.Add(row.GetInt("chip"));
                }
            }
        }

        public override void UpdateGUI()
        {
            tlAvatarController.UpdateAvatarContainer();
            // Both endings send ready and clear the table; only the forced one repaints first.
            BaseAnimation animation = new TLEndGameAnimation(this, () => {
                casinoAnimationDictionary.Remove(TLConstant.AnimationType.ENDGAME);
                tlGameScene.SendReadyRequestOnEndGame();
                tlParticleController.ClearParticles();
                tlGameScene.ClearAfterGameEnding();
            }, () => {
                casinoAnimationDictionary.Remove(TLConstant.AnimationType.ENDGAME);
                tlGameScene.RepaintScene("EndGameAnimation");
                tlGameScene.SendReadyRequestOnEndGame();
                tlParticleController.ClearParticles();
                tlGameScene.ClearAfterGameEnding();
            });
            casinoAnimationDictionary.Add(TLConstant.AnimationType.ENDGAME, animation);
            animation.Run();
        }

        public static void RunMessage(Sfs2X.Core.BaseEvent evt, BaseScene gameScene)
        {
            TLEndGameResponse response = new TLEndGameResponse();
            response.SetParams(evt, gameScene);
            response.Run(true);
        }

        protected override string Dump
        {
            get { return "EndGameResponse"; }
        }
    }
}
