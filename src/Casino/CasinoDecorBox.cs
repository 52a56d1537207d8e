using UnityEngine;

namespace Casino
{
    /// <summary>
    /// The table decorations on offer, a row each; the chosen one is bought and put up.
    /// </summary>
    public class CasinoDecorBox : BaseBox
    {
        public UIGrid decorGrid;
        public GameObject decorItemPrefab;

        void OnEnable()
        {
            foreach (Transform row in decorGrid.GetChildList())
            {
                NGUITools.Destroy(row.gameObject);
            }
            foreach (GameItem item in Context.userItemList.items)
            {
                if (!System.Enum.IsDefined(typeof(CasinoEnum.CasinoGameToyItems), item.itemId))
                {
                    NGUITools.AddChild(decorGrid.gameObject, decorItemPrefab).GetComponent<CasinoDecorItem>().AddInfo(item);
                }
            }
            decorGrid.Reposition();
        }

        public void chooseDecor(int itemId)
        {
            CasinoDecorRequest.SendMessage(itemId);
            CloseBox();
        }
    }
}
