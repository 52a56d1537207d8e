using UnityEngine;

/// <summary>
/// Lớp này quản lý giá trị các biến phòng chơi bài của game Lieng
/// </summary>
public class LiengRoomVariables
{
    /// <summary>
    /// Biến phòng để lấy về giá trị vị trí Id của user thắng
    /// </summary>
    public const string DEALER_ID = "r-dealerID";
}
