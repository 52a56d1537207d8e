using Sfs2X;

/// <summary>
/// Holds the one SmartFox client of the game, shared by every scene; null while there is none.
/// </summary>
public class SmartFoxConnection
{
    public static SmartFox Connection { get; set; }

    /// <summary>
    /// Drops the client and its listeners, as when the player leaves for an offline table or the menu.
    /// </summary>
    public static void Destroy()
    {
        if (Connection != null)
        {
            Connection.RemoveAllEventListeners();
            Connection = null;
        }
    }
}
