/// <summary>
/// This class contains static declarations for many hand rank constants.
/// </summary>
public class SAMCardRank
{
	/// <summary>
	/// Number of card ranks.
	/// </summary>
	public const int NO_OF_RANKS = 13;
	
	/// <summary>
	/// Number of card suits.
	/// </summary>
	public const int NO_OF_SUITS = 4;
	
	/// <summary>
	/// Card rank deuce.
	/// </summary>
	public const int DEUCE = 12;
	
	/// <summary>
	/// Card rank ace.
	/// </summary>
	public const int ACE = 11;
	
	/// <summary>
	/// Card rank king.
	/// </summary>
	public const int KING = 10;
	
	/// <summary>
	/// Card rank queen.
	/// </summary>
	public const int QUEEN = 9;
	
	/// <summary>
	/// Card rank jack.
	/// </summary>
	public const int JACK = 8;
	
	/// <summary>
	/// Card rank ten.
	/// </summary>
	public const int TEN = 7;
	
	/// <summary>
	/// Card rank nine.
	/// </summary>
	public const int NINE = 6;
	
	/// <summary>
	/// Card rank eight.
	/// </summary>
	public const int EIGHT = 5;
	
	/// <summary>
	/// Card rank seven.
	/// </summary>
	public const int SEVEN = 4;
	
	/// <summary>
	/// Card rank six.
	/// </summary>
	public const int SIX = 3;
	
	/// <summary>
	/// Card rank five.
	/// </summary>
	public const int FIVE = 2;
	
	/// <summary>
	/// Card rank four.
	/// </summary>
	public const int FOUR = 1;
	
	/// <summary>
	/// Card rank three.
	/// </summary>
	public const int THREE = 0;
	
	/// <summary>
	/// Suit spades.
	/// </summary>
	public const int SPADES = 0;
	
	/// <summary>
	/// Suit clubs.
	/// </summary>
	public const int CLUBS = 1;
	
	/// <summary>
	/// Suit diamonds.
	/// </summary>
	public const int DIAMONDS = 2;
	
	/// <summary>
	/// Suit hearts.
	/// </summary>
	public const int HEARTS = 3;
	
}
