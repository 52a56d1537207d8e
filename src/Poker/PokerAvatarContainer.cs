using Casino;

namespace Poker
{
    /// <summary>
    /// Seat avatar of this table: the shared casino seat, with nothing of its own.
    /// </summary>
    public class PokerAvatarContainer : CasinoAvatarContainer
    {
    }
}
