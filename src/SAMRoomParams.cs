/// <summary>
/// Room-level string keys added on top of RoomParams: pot chips, end-game type and cards, card
/// history, actor id, thinking end time, deck count, owner id and a call id.
/// </summary>
public class SAMRoomParams : RoomParams {
    public const string POT_CHIP = "r-pot";
    public const string END_GAME_TYPE = "endGameType";
    public const string END_GAME_CARDS = "endGameCards";
    public const string HISTORY_CARDS = "r-hCards";
    public const string ACTOR_ID = "r-actorId";
    public const string END_THINGKING_TIME = "r-ettime";
    public const string DECK_COUNT = "r-dcount";
    public const string OWNER_ID = "r-ownerid";
    public const string CALL_SAM = "r-callsamid";
}
