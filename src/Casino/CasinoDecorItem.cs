/*
 * Shows one decor item in a shop list with its image, its price and a marker when it is the
 * player's current decor. Clicking the item checks the player's chips against the price, then
 * passes the choice to the decor box.
 */
using UnityEngine;

namespace Casino
{
    public class CasinoDecorItem : MonoBehaviour
    {
        [SerializeField]
        private GameObject _decorTexture;
        [SerializeField]
        private GameObject _chooseDecor;
        [SerializeField]
        private GameObject _priceLabel;

        private GameItem _gameItem;


        private void addDecorInfo(string linkDecor, string name = "",int price = 0)
        {
            Joker2XUtils.LoadImage(_decorTexture, linkDecor, false);
            showChoose(CasinoUserUtils.GetDecorId(SmartFoxConnection.Connection.MySelf) == _gameItem.itemId);
            _priceLabel.GetComponent<UILabel>().text = Joker2XUtils.FormatChip(price);
        }

        public void showChoose(bool ishow)
        {
            _chooseDecor.SetActive(ishow);
        }

        public void AddInfo(GameItem gameItem)
        {
            // _gameItem must be set before addDecorInfo, which compares its id with the current
            // decor id.
            _gameItem = gameItem;
            addDecorInfo(gameItem.itemUrl, string.Empty, gameItem.itemPrice);
        }

        public void OnClickDecor()
        {
            Sfs2X.Entities.User user = SmartFoxConnection.Connection.MySelf;
            // A player with fewer chips than the price gets a tooltip and nothing is chosen.
            if (JokerUserUtils.GetChip(user) < _gameItem.itemPrice)
            {
                Context.Tooltip.AddMessage(Language.NOT_ENOUGH_MONEY,5,string.Empty,string.Empty);
                return;
            }

            GameObject decorBox = StaticGameObject.GetGameObject("Prefabs/Casino/Boxs/DecorBox");
            decorBox.GetComponent<CasinoDecorBox>().chooseDecor(_gameItem.itemId);
            // Only this item's marker is set; other items' markers are not cleared here.
            showChoose(true);
        }
    }
}
