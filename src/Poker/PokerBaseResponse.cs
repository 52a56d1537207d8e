using Casino;

namespace Poker
{
    /// <summary>
    /// Base for this table's responses, giving typed access to the scene and its controllers.
    /// </summary>
    public abstract class PokerBaseResponse : CasinoBaseResponse
    {
        public PokerGameScene pokerGameScene
        {
            get { return (PokerGameScene)baseScene; }
        }

        public PokerCardController pokerCardController
        {
            get { return (PokerCardController)pokerGameScene.CardController; }
        }

        public PokerAvatarController pokerAvatarController
        {
            get { return (PokerAvatarController)pokerGameScene.AvatarController; }
        }

        public PokerParticleController pokerParticleController
        {
            get { return (PokerParticleController)pokerGameScene.ParticleController; }
        }

        public PokerChipController pokerChipController
        {
            get { return (PokerChipController)pokerGameScene.ChipController; }
        }

        protected override string Dump
        {
            get { return GetType().Name; }
        }
    }
}
