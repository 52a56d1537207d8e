namespace TienLen
{
    /// <summary>
    /// The same AnimationDictionary keys (AnimationType) as the Sam table.
    /// </summary>
    public class TLConstant : Sam.SAMConstant
    {
    }
}
