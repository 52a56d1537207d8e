using System.Collections.Generic;

/// <summary>
/// Game ids the server offers, cut down to those this client ships.
/// </summary>
public class GameNames
{
    /// <summary>
    /// Trims the ids and keeps, in order and once each, those in Config.LIST_READY_GAMES.
    /// </summary>
    public static List<string> RemoveUnused(string[] ids)
    {
        List<string> list = new List<string>();
        foreach (string id in ids)
        {
            string gameId = id.Trim();
            if (Config.LIST_READY_GAMES.Contains(gameId) && !list.Contains(gameId))
            {
                list.Add(gameId);
            }
        }
        return list;
    }
}
