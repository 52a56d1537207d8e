using Sfs2X.Core;
using Sfs2X.Entities.Data;

/// <summary>
/// The shop's items ("b-item" with the list in "data"): they replace Context.userItemList, which
/// the toy and decor boxes list and a thrown toy's price is read from.
/// </summary>
public class GameItemListResponse : BaseResponse
{
    public override void UpdateBusiness()
    {
        ISFSArray items = ((SFSObject)evt.Params["params"]).GetSFSArray("data");
        if (items == null)
        {
            // "b-item" is also the toy and decor requests' command: a reply with no list keeps the list.
            return;
        }
        Context.userItemList.items.Clear();
        for (int i = 0; i < items.Size(); i++)
        {
            ISFSObject item = items.GetSFSObject(i);
            GameItem gameItem = new GameItem();
            gameItem.itemId = item.GetInt(UserItemParams.ID);
            gameItem.itemPrice = item.GetInt(UserItemParams.PRICE);
            gameItem.itemUrl = item.GetUtfString(UserItemParams.PATH);
            Context.userItemList.items.Add(gameItem);
        }
    }

    public override void UpdateGUI()
    {
    }

    public static void RunMessage(BaseEvent evt, BaseScene gameScene)
    {
        BaseResponse response = new GameItemListResponse();
        response.SetParams(evt, gameScene);
        response.Run(false);
    }

    protected override string Dump
    {
        get { return "GameItemListResponse"; }
    }
}
