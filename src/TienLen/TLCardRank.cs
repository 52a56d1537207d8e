/*
 * Integer codes for ranks and suits. Ranks count down from ACE, so THREE is 0, ACE 11 and DEUCE
 * 12, the highest; larger codes beat smaller ones, as TLCardCompare and the TLBotUtils finders
 * assume. Suits run SPADES 0, CLUBS 1, DIAMONDS 2, HEARTS 3.
 */
namespace TienLen
{
    public class TLCardRank {
        public const int NO_OF_RANKS = 13;
        public const int NO_OF_SUITS = 4;

        public const int DEUCE = 12;
        public const int ACE = 11;
        public const int KING = TLCardRank.ACE - 1;
        public const int QUEEN = TLCardRank.KING - 1;
        public const int JACK = TLCardRank.QUEEN - 1;
        public const int TEN = TLCardRank.JACK - 1;
        public const int NINE = TLCardRank.TEN - 1;
        public const int EIGHT = TLCardRank.NINE - 1;
        public const int SEVEN = TLCardRank.EIGHT - 1;
        public const int SIX = TLCardRank.SEVEN - 1;
        public const int FIVE = TLCardRank.SIX - 1;
        public const int FOUR = TLCardRank.FIVE - 1;
        public const int THREE = TLCardRank.FOUR - 1;

        public const int SPADES = 0;
        public const int CLUBS = TLCardRank.SPADES + 1;
        public const int DIAMONDS = TLCardRank.CLUBS + 1;
        public const int HEARTS = TLCardRank.DIAMONDS + 1;
    }
}
