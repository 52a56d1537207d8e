using Casino;

namespace TienLen
{
    /// <summary>
    /// Card of this game: ranks from 3 up to 2 ("3456789TJQKA2", codes 0..12) and suits "scdh"
    /// (codes 0..3), the orders of TLSimpleCard and of the server's codes such as "7h". A set card
    /// shows its face at once.
    /// </summary>
    public class TLCard : CasinoCard
    {
        public override string RANKS
        {
            get { return "3456789TJQKA2"; }
        }

        public override string SUITS
        {
            get { return "scdh"; }
        }

        /// <summary>
        /// Takes a two-character code; anything else is refused and leaves the card as it was.
        /// </summary>
        public override bool SetCard(string rankSuit)
        {
            if (rankSuit == null || rankSuit.Length != 2 || RANKS.IndexOf(rankSuit[0]) < 0 || SUITS.IndexOf(rankSuit[1]) < 0)
            {
                return false;
            }
            Rank = rankSuit[0];
            Suit = rankSuit[1];
            SpriteName = GetRankSuit();
            return true;
        }
    }
}
