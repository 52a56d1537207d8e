/*
 * Handles the end-of-round event. It turns the server's per-player result array into seat-based
 * BCResult entries, then runs the end-game animation. Both finishing callbacks remove the ENDGAME
 * entry, send the ready request, clear particles and reset the table. The second callback first
 * stops scene coroutines and repaints the scene.
 */
using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

namespace BaCay
{
    /// <summary>
    /// Immutable holder for one player's outcome. Pos is a local seat index, not a server id.
    /// </summary>
    public class BCResult
    {
        private int pos;
        private bool isWin;
        private int chip;

        public BCResult(int pos, bool isWin, int chip)
        {
            this.pos = pos;
            this.isWin = isWin;
            this.chip = chip;
        }

        public int Pos
        {
            get { return pos; }
        }

        public int Chip
        {
            get { return chip; }
        }

        public bool ISWin
        {
            get { return isWin; }
        }
    }

    public class BCEndGameResponse : BCBaseResponse
    {
        public List<BCResult> results;
        public int endGameType = 0;

        /// <summary>
        /// Each entry carries "sfsId", "win" and "chip". Entries whose user is not known locally or
        /// has no seat (-1) are dropped, so results can be shorter than the array.
        /// </summary>
        public override void UpdateBusiness()
        {
            SFSObject parameters = (SFSObject)evt.Params["params"];
            ISFSArray data = parameters.GetSFSArray("data");
            results = new List<BCResult>();
            if (data.Size() > 0)
            {
                foreach (ISFSObject entry in data)
                {
                    int sfsId = entry.GetInt("sfsId");
                    bool win = entry.GetBool("win");
                    int chip = entry.GetInt("chip");
                    User user = SmartFoxConnection.Connection.UserManager.GetUserById(sfsId);
                    if (user != null)
                    {
                        int localPosition = BCUserUtils.GetLocalPosition(user);
                        if (localPosition > -1)
                        {
                            results.Add(new BCResult(localPosition, win, chip));
                        }
                    }
                }
            }
        }

        public override void UpdateGUI()
        {
            // Avatars are refreshed and the timer stopped before the animation starts, so the end
            // display starts from current seat state.
            bcAvatarController.UpdateAvatarContainer();
            bcGameScene.timerController.StopRaising("Clear Game");
            BaseAnimation pAnimation = new BCEndGameAnimation(this, () =>
            {
                casinoAnimationDictionary.Remove(BCConstant.AnimationType.ENDGAME);
                bcGameScene.SendReadyRequestOnEndGame();
                bcParticleController.ClearParticles();
                bcGameScene.ClearAfterGameEnding();
            }, () =>
            {
                // Coroutines are stopped before the repaint, so no scene coroutine runs against
                // the table while it is rebuilt and cleared.
                bcGameScene.StopAllCoroutines();                                             
                casinoAnimationDictionary.Remove(BCConstant.AnimationType.ENDGAME);
                bcGameScene.RepaintScene("EndGameAnimation");
                bcGameScene.SendReadyRequestOnEndGame();
                bcParticleController.ClearParticles();
                bcGameScene.ClearAfterGameEnding();
            });
            casinoAnimationDictionary.Add(BCConstant.AnimationType.ENDGAME, pAnimation);
            pAnimation.Run();
        }

        protected override string Dump
        {
            get { return GetType().Name; }
        }

        public static void RunMessage(BaseEvent baseEvent, BaseScene gameScene)
        {
            BaseResponse response = new BCEndGameResponse();
            response.SetParams(baseEvent, gameScene);
            response.Run(true);
        }
    }
}
