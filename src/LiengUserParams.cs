using UnityEngine;

/// <summary>
/// Lớp này dùng để định nghĩa các chỉ số tham số cần được lấy về trong các message được gửi từ user
/// </summary>
public class LiengUserParams : JokerUserParams
{
    /// <summary>
    /// Vị trí của user trên bàn chơi
    /// </summary>
    public const string POSITION = "position";
    /// <summary>
    /// Danh sách ba lá bài lớn nhất mà user có thể tạo ra từ các lá bài của mình.
    /// </summary>
    public const string LIST_CARD = "userCard";

    /// <summary>
    /// Tổng số điểm mà user có được
    /// </summary>
    public const string USER_VARIABLE_TOTAL_CARD = "totalCard";
  
    /// <summary>
    /// Số chip mà user đặt cược.
    /// </summary>
    public const string RAISE_CHIP = "raiseChip";

    /// <summary>
    /// Số chip mà user thắng được.
    /// </summary>
    public const string WIN_CHIP = "winChip";

    /// <summary>
    /// Hành động chơi bài của user
    /// </summary>
    public const string ACTION = "action";

    /// <summary>
    /// Key để update trường kiểu UserVariablesUpdate
    /// </summary>
    public const string USER_CLASS = "USER";

    /// <summary>
    /// Key để lấy giá trị cho biết user này có thắng hay không
    /// </summary>
    public const string IS_WIN = "isWin";

    /// <summary>
    /// Số chip mà user được quyên thưởng.
    /// </summary>
    public const string RETURN_CHIP = "returnedChip";

    /// <summary>
    /// Key dùng để lấy giá trị số chip cược của User đến lượt chơi
    /// </summary>
    public const string BETTED_CHIP = "r-nextUserBeted";
    /// <summary>
    /// Key dùng để lấy giá trị số chip cược của User ở lượt chơi trước đó
    /// </summary>
    public const string PREVIOUS_USER_BETTED_CHIP = "r-previousUserBeted";
    
    /// <summary>
    /// Key for the user's card rank. Every value in this class is a message key and must match the
    /// server's spelling exactly, or the lookup finds nothing.
    /// </summary>
    public const string RANK_CARD = "cardRank";
}
