using Casino;
using Sfs2X.Entities;

namespace Poker
{
    public class PokerAvatarController : CasinoAvatarController
    {
        PokerGameScene _pokerGameScene;
        protected override GameScene GameScene
        {
            get
            {
                if (_pokerGameScene == null)
                {
                    _pokerGameScene = GetComponent<PokerGameScene>();
                }
                return _pokerGameScene;
            }
        }

        public override int GetCasinoLocalPosition(User user)
        {
            return PokerUserUtils.GetLocalPosition(user);
        }

        /// <summary>
        /// The acting player's countdown, resumed from the time already used.
        /// </summary>
        public override void RepaintTimeThinking()
        {
            StopThinking("RepaintTimeThinking");
            int location = GetCasinoLocalPosition(CasinoRoomUtils.GetActor("RepaintTimeThinking"));
            if (location > -1)
            {
                int thinkingTime = Context.GetGroupThinkingTimeByGroup(Context.currentGroupIndex);
                StartThinking(location, thinkingTime - CasinoRoomUtils.GetRemainThinkingTime(), thinkingTime, true);
            }
        }
    }
}
