using UnityEngine;

namespace Casino
{
    /// <summary>
    /// A playing card of an online table: a rank and suit code, its sprite (face or back), and
    /// NGUI presses passed to the controller that dealt it while its collider is on.
    /// </summary>
    public abstract class CasinoCard : MonoBehaviour
    {
        public delegate void OnPressCardDelegate(CasinoCard card, bool isPressed);

        const float SELECT_HEIGHT = 20f;

        public UISprite sprite;
        public string backSpriteName = "card_back";
        public bool isSelected;
        public OnPressCardDelegate onPress;

        protected char Rank;
        protected char Suit;

        public abstract string RANKS { get; }
        public abstract string SUITS { get; }
        public abstract bool SetCard(string rankSuit);

        protected string SpriteName
        {
            get { return sprite.spriteName; }
            set { sprite.spriteName = value; }
        }

        public int RankCode
        {
            get { return RANKS.IndexOf(Rank); }
        }

        public int SuitCode
        {
            get { return SUITS.IndexOf(Suit); }
        }

        public string GetRankSuit()
        {
            return Rank.ToString() + Suit;
        }

        public void FlipBack()
        {
            isSelected = false;
            SpriteName = backSpriteName;
        }

        public void SetDepth(int depth)
        {
            sprite.depth = depth;
        }

        public void SetPosition(Vector3 worldPosition)
        {
            transform.position = worldPosition;
        }

        /// <summary>
        /// Raises or lowers the card; returns whether it is now selected.
        /// </summary>
        public bool ToggleSelect()
        {
            isSelected = !isSelected;
            transform.localPosition += new Vector3(0f, isSelected ? SELECT_HEIGHT : -SELECT_HEIGHT, 0f);
            return isSelected;
        }

        public void Move(UICasinoGrid grid)
        {
            grid.AddToGrid(this);
        }

        public void ResetCard()
        {
            if (isSelected)
            {
                ToggleSelect();
            }
            FlipBack();
        }

        public int CompareTo(CasinoCard other)
        {
            int byRank = RankCode - other.RankCode;
            return byRank != 0 ? byRank : SuitCode - other.SuitCode;
        }

        /// <summary>
        /// NGUI sends presses only to objects whose collider is on.
        /// </summary>
        void OnPress(bool isPressed)
        {
            if (onPress != null)
            {
                onPress(this, isPressed);
            }
        }
    }
}
