/*
 * Gives every poker animation access to the poker scene and its particle, card, avatar and chip
 * controllers by reading them from the response held in baseResponse. A subclass must therefore
 * assign a PokerBaseResponse subtype to baseResponse before it touches any of these properties.
 */
namespace Poker
{
    public abstract class PokerBaseAnimation : Casino.CasinoBaseAnimation
    {
        public PokerGameScene pokerGameScene{
            get{
                // Each getter casts again on every access. A null baseResponse throws
                // NullReferenceException, and any other response type makes the cast throw
                // InvalidCastException.
                return ((PokerBaseResponse)this.baseResponse).pokerGameScene;
            }
        }
        public PokerParticleController pokerParticleController
        {
            get
            {
                return ((PokerBaseResponse)this.baseResponse).pokerParticleController;
            }
        }
        public PokerCardController pokerCardController
        {
            get
            {
                return ((PokerBaseResponse)this.baseResponse).pokerCardController;
            }
        }
        public PokerAvatarController pokerAvatarController
        {
            get
            {
                return ((PokerBaseResponse)this.baseResponse).pokerAvatarController;
            }
        }
        public PokerChipController pokerChipController
        {
            get
            {
                return ((PokerBaseResponse)this.baseResponse).pokerChipController;
            }
        }
    }
}
