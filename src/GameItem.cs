using System.Collections.Generic;

/// <summary>
/// An item of the shop: a toy to throw at a player or a table decoration.
/// </summary>
public class GameItem
{
    public int itemId;
    public string itemUrl;
    public int itemPrice;
}

/// <summary>
/// The items the server offers, by id.
/// </summary>
public class GameItemList
{
    public readonly List<GameItem> items = new List<GameItem>();

    public GameItem GetItem(int itemId)
    {
        return items.Find(item => item.itemId == itemId);
    }
}
