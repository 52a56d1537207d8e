using System.Collections.Generic;
using JokerEnum;
using Sfs2X.Entities;

/// <summary>
/// Readers for the joined room, shared by every table's room utilities.
/// </summary>
public class RoomUtils
{
    public static Room JoinedRoom
    {
        get { return SmartFoxConnection.Connection == null ? null : SmartFoxConnection.Connection.LastJoinedRoom; }
    }

    /// <summary>
    /// Returns null, not an empty list, when no room is joined.
    /// </summary>
    public static List<User> GetUserList()
    {
        if (RoomUtils.JoinedRoom != null)
        {
            return RoomUtils.JoinedRoom.UserList;
        }

        return null;
    }

    /// <summary>
    /// The players (not the spectators) in a new list the caller may sort.
    /// </summary>
    public static List<User> GetPlayerList()
    {
        List<User> players = new List<User>();
        if (JoinedRoom != null)
        {
            players.AddRange(JoinedRoom.UserList.FindAll(user => user.IsPlayer));
        }
        return players;
    }

    public static int GetPlayerCount()
    {
        return GetPlayerList().Count;
    }

    /// <summary>
    /// The room's state "r-gstate"; waiting when the room has none.
    /// </summary>
    public static ClientGameState GetGameState()
    {
        if (JoinedRoom != null && JoinedRoom.ContainsVariable("r-gstate"))
        {
            return (ClientGameState)JoinedRoom.GetVariable("r-gstate").GetIntValue();
        }
        return ClientGameState.GS_IN_GAME_WAITING;
    }

    /// <summary>
    /// The room's bet group "r-group", an index into the per-group settings; 0 when absent.
    /// </summary>
    public static int GetGroupIndex()
    {
        if (JoinedRoom != null && JoinedRoom.ContainsVariable("r-group"))
        {
            return JoinedRoom.GetVariable("r-group").GetIntValue();
        }
        return 0;
    }

    public static bool MeIsRoomOwner()
    {
        return JoinedRoom != null && JoinedRoom.ContainsVariable("r-ownerid")
            && JoinedRoom.GetVariable("r-ownerid").GetIntValue() == SmartFoxConnection.Connection.MySelf.Id;
    }
}
