using UnityEngine;

/// <summary>
/// Lớp này dùng để định nghĩa các chỉ số tham số của phòng diễn ra ván bài Liêng
/// </summary>
public class LiengRoomParams : RoomParams
{
    /// <summary>
    /// Key để lấy về số chip của pot
    /// </summary>
    public const string POT_CHIP = "r-pot";
    /// <summary>
    /// Key dùng để lấy về loại kết quả khi ván bài diễn ra ở giai đoạn Mở bài
    /// </summary>
    public const string END_GAME_TYPE = "endGameType";

    /// <summary>
    /// Key dùng để lấy về mảng các lá bài trên bàn khi ván bài diễn ra ở giai đoạn Mở bài
    /// </summary>
    public const string END_GAME_CARDS = "endGameCards";

    /// <summary>
    /// Id của user công chiếu bài 
    /// </summary>
    public const string ACTOR_ID = "r-actorId";

    /// <summary>
    /// Id của user đến lượt đánh bài
    /// </summary>
    public const string NEXT_USER_ID = "r-nextUserId";

    /// <summary>
    /// Thời gian chờ của user tiếp theo.
    /// </summary>
    public const string END_THINGKING_TIME = "r-ettime";

    /// <summary>
    /// Danh sách vị trí user thắng sẽ được quyên thưởng.
    /// </summary>
    public const string END_GAME_ARR = "s-endGameArr";

    /// <summary>
    /// Số kí tự bài bị tráo (Nếu bài không bị tráo thì giá trị là -1)
    /// </summary>
    public const string DECK_COUNT = "r-dcount";

    /// <summary>
    /// User id owner
    /// </summary>
    public const string OWNER_ID = "r-ownerid";
    /// <summary>
    /// Key for the raise limit. The responses read the same literal "r-maxRaise" directly, so
    /// changing this string alone does not change what they read.
    /// </summary>
    public const string MAX_RAISE = "r-maxRaise";
}
