/// <summary>
/// Context subclass that adds no members; its constructor only calls the base constructor.
/// </summary>
public class SAMContext : Context
{
    public SAMContext() : base()
    {
    }
}
