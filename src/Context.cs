using JokerEnum;
using UnityEngine;

/// <summary>
/// State shared by every scene of the client.
/// </summary>
public class Context
{
    public delegate void OnDeletegateNone();
    public delegate void OnDeletegateObject(object param);

    /// <summary>
    /// This client's platform info, picked once by platform and Config.multiExe.
    /// </summary>
    public static BaseGameInfo GameInfo = BaseGameInfo.ForPlatform();

    /// <summary>
    /// Set by a scene before it leaves, so the next scene knows where the player comes from.
    /// </summary>
    public static ClientGameState clientGameState;

    /// <summary>
    /// The game of the table ("BACAY", "LIENG", ...) and the room's bet group; the per-game
    /// settings of VPConfigUtils are read with them.
    /// </summary>
    public static string currentGameId;
    public static int currentGroupIndex;

    public static string SceneName;
    public static MonoBehaviour currentMono;
    public static GameItemList userItemList = new GameItemList();

    /// <summary>
    /// Set when a refused join sends the player to the main menu to buy chips.
    /// </summary>
    public static bool isShowTopup;

    static WaitingIndicator _waiting;
    static TooltipManager _tooltip;
    static MessageBoxManager _messenger;

    public static WaitingIndicator Waiting
    {
        get { return _waiting != null ? _waiting : (_waiting = WaitingIndicator.Create()); }
    }

    public static TooltipManager Tooltip
    {
        get { return _tooltip != null ? _tooltip : (_tooltip = TooltipManager.Create()); }
    }

    public static MessageBoxManager Messenger
    {
        get { return _messenger != null ? _messenger : (_messenger = MessageBoxManager.Create()); }
    }

    public static int GetBetRoomChipByGroup(int group)
    {
        return VPConfigUtils.GetMinRoomChips(currentGameId)[group];
    }

    /// <summary>
    /// The chips a player needs to sit at a table of the group.
    /// </summary>
    public static int GetMinRoomChipByGroup(int group)
    {
        return GetBetRoomChipByGroup(group) * VPConfigUtils.GetMinRoomChipPer(currentGameId);
    }

    public static int GetGroupThinkingTimeByGroup(int group)
    {
        return VPConfigUtils.GetGroupThinkingTimes(currentGameId)[group];
    }
}
