using Casino;

namespace Poker
{
    /// <summary>
    /// The table has no particles of its own; the cards' highlight glows go with the cards.
    /// </summary>
    public class PokerParticleController : CasinoParticleController
    {
        public override void ClearParticles() {}
    }
}
