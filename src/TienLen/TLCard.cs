using Sam;

namespace TienLen
{
    /// <summary>
    /// Card of this game: the ranks, suits and codes of Sam's card ("3456789TJQKA2" and "scdh"), the
    /// orders of TLSimpleCard and of the server's codes such as "7h". A set card shows its face at once.
    /// </summary>
    public class TLCard : SAMCard
    {
    }
}
