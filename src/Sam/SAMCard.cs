using Casino;

namespace Sam {
    /// <summary>
    /// Card of this game: ranks run from 3 up to 2 ("3456789TJQKA2", codes 0..12) and suits
    /// "scdh" (codes 0..3), the same orders as SAMSimpleCard. A set card shows its face at once.
    /// </summary>
    public class SAMCard : CasinoCard {
        public override string RANKS {
            get { return "3456789TJQKA2"; }
        }

        public override string SUITS {
            get { return "scdh"; }
        }

        /// <summary>
        /// Takes a two-character code such as "Ts". Anything else is refused and leaves the card
        /// unchanged, so RankCode and SuitCode stay within 0..12 and 0..3.
        /// </summary>
        public override bool SetCard(string rankSuit) {
            if (rankSuit == null || rankSuit.Length != 2 || RANKS.IndexOf(rankSuit[0]) < 0 || SUITS.IndexOf(rankSuit[1]) < 0) {
                return false;
            }
            Rank = rankSuit[0];
            Suit = rankSuit[1];
            SpriteName = GetRankSuit();
            return true;
        }
    }
}
