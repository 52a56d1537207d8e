using Sfs2X.Entities;
using UnityEngine;

namespace Casino
{
    /// <summary>
    /// Another player's profile: name and chips, and a row per toy to throw at them.
    /// </summary>
    public class CasinoFriendBox : BaseBox
    {
        public UILabel nameLabel;
        public UILabel chipLabel;
        public UIGrid toyGrid;
        public GameObject toyItemPrefab;

        public void ShowInfo(User user)
        {
            nameLabel.text = user.Name;
            chipLabel.text = Joker2XUtils.FormatChip(JokerUserUtils.GetChip(user));
            foreach (Transform row in toyGrid.GetChildList())
            {
                NGUITools.Destroy(row.gameObject);
            }
            foreach (GameItem item in Context.userItemList.items)
            {
                if (System.Enum.IsDefined(typeof(CasinoEnum.CasinoGameToyItems), item.itemId))
                {
                    NGUITools.AddChild(toyGrid.gameObject, toyItemPrefab).GetComponent<CasinoToyItem>().AddInfo(this, item, user.Id);
                }
            }
            toyGrid.Reposition();
        }
    }
}
