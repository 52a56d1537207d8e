namespace TienLen
{
    /// <summary>
    /// Card of this game: the same ranks from 3 up to 2 and suits "scdh" as the Sam card (the
    /// orders of TLSimpleCard and of the server's codes such as "7h").
    /// </summary>
    public class TLCard : Sam.SAMCard
    {
    }
}
