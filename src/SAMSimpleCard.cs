/// <summary>
/// Card holding a rank index into RANKS (0 shows as '3', 12 as '2') and a suit index into SUITS;
/// GetRankSuit joins both characters and throws for codes outside 0–12 or 0–3.
/// </summary>
public class SAMSimpleCard
{
    public const string RANKS = "3456789TJQKA2";

    public const string SUITS = "scdh";

    private int _rankCode;

    private int _suitCode;

    public SAMSimpleCard(int rankCode, int suitCode)

    {

        _rankCode = rankCode;

        _suitCode = suitCode;

    }

    public int RankCode
    {
        get
        {
            return _rankCode;
        }
    }

    public int SuitCode
    {
        get
        {
            return _suitCode;
        }
    }

    public string GetRankSuit()

    {

        return RANKS[_rankCode] + string.Empty + SUITS[_suitCode];

    }
}
