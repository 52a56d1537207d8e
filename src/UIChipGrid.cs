/// <summary>
/// The chips of one stack; moveTime is a chip's flight into it.
/// </summary>
public class UIChipGrid : UIGrid
{
    public static float moveTime = 0.5f;
}
