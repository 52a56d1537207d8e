/*
 * Shows one gift choice in a box. AddInfo stores the box, item and receiver and loads the item
 * image; a click sends the gift request and closes the box, so AddInfo must run before any click.
 */
using UnityEngine;

namespace Casino
{
    public class CasinoToyItem : MonoBehaviour
    {

        private GameItem _gameItem;
        private int _userId;
        BaseBox _friendbox;
        [SerializeField]
        private GameObject _avatarTexture;
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        public void AddInfo(BaseBox box, GameItem gameItem, int userId)
        {
            _friendbox = box;
            _userId = userId;
            _gameItem = gameItem;
            Debug.Log("itemUrl = " + gameItem.itemUrl);
            Joker2XUtils.LoadImage(_avatarTexture, gameItem.itemUrl, true);
        }

        public void onClickToy()
        {
            CasinoSendToyRequest.SendMessage(_gameItem.itemId, _userId);
            _friendbox.CloseBox();
        }
    }
}
