using UnityEngine;

/// <summary>
/// Lớp này dùng để định nghĩa các task của từng user
/// </summary>
public class LiengUserTask
{
    /// <summary>
    /// These are plain int action codes. A value outside 0 to 2 matches none of them.
    /// </summary>
    public const int RAISE = 0;
    public const int CHECK = 1;
    public const int FOLD = 2;
}
