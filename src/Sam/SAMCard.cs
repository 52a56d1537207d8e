using Casino;
using UnityEngine;

namespace Sam
{
    /// <summary>
    /// Card of this game: ranks run from 3 up to 2 ("3456789TJQKA2", codes 0..12) and suits
    /// "scdh" (codes 0..3), the same orders as SAMSimpleCard. A set card shows its face at once.
    /// </summary>
    public class SAMCard : CasinoCard
    {
        /// <summary>
        /// How far a selected card is raised above the hand.
        /// </summary>
        private const float SELECT_OFFSET = 20f;

        public override string RANKS
        {
            get { return "3456789TJQKA2"; }
        }

        public override string SUITS
        {
            get { return "scdh"; }
        }

        public int RankCode
        {
            get { return RANKS.IndexOf(Rank); }
        }

        public int SuitCode
        {
            get { return SUITS.IndexOf(Suit); }
        }

        /// <summary>
        /// Takes a two-character code such as "Ts". Anything else is refused and leaves the card
        /// unchanged, so RankCode and SuitCode stay within 0..12 and 0..3.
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

        /// <summary>
        /// Raises or lowers the card and gives the new state.
        /// </summary>
        public bool ToggleSelect()
        {
            isSelected = !isSelected;
            Vector3 p = transform.localPosition;
            transform.localPosition = new Vector3(p.x, p.y + (isSelected ? SELECT_OFFSET : -SELECT_OFFSET), p.z);
            return isSelected;
        }

        /// <summary>
        /// Puts the card into a history grid without the add animation.
        /// </summary>
        public void Move(UICasinoGrid grid)
        {
            grid.AddAsparent(this);
        }

        /// <summary>
        /// Back in the deck: lowered if it was raised, and face down.
        /// </summary>
        public void ResetCard()
        {
            if (isSelected)
            {
                ToggleSelect();
            }
            FlipBack();
        }
    }
}
