using Sfs2X.Entities;

/// <summary>
/// Readers for a user's variables, shared by every table's user utilities.
/// </summary>
public class JokerUserUtils
{
    /// <summary>
    /// The user's chips, user variable "chip"; 0 when absent.
    /// </summary>
    public static int GetChip(User user)
    {
        if (user != null && user.ContainsVariable("chip"))
        {
            return user.GetVariable("chip").GetIntValue();
        }
        return 0;
    }
}
