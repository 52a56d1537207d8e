/*
 * Plays a thrown-item animation between seats. UpdateBusiness reads the sender id, recipient id
 * and item id from the event's SFSObject, maps the item id to the toy-item enum, and maps both
 * users to local seats. UpdateGUI then animates the item from the sender to the recipient, or to
 * the dealer button when there is no recipient, and floats the item's price as a deduction over
 * the sender. The fields carry these values from the first step to the second.
 */
using System;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using DG.Tweening;
using UnityEngine;
namespace Casino
{
    public class CasinoToyItemResponse : CasinoBaseResponse
    {
        int _senderPositon;
        int _reciverPositon;
        int _toyItemId;
        CasinoEnum.CasinoGameToyItems _toyItem;

        public CasinoToyItemResponse()
            : base()
        {

        }

        public override void UpdateBusiness()
        {
            SFSObject sfsObject = (SFSObject)evt.Params["params"];
            int senderId = sfsObject.GetInt("i-sender");
            int reciverId = sfsObject.GetInt("i-recipient");
            _toyItemId = sfsObject.GetInt("i-id");
            try
            {
                // An id outside the enum is forced into the catch, which falls back to BeerItem
                // and logs an error, so an animation still plays.
                if (!Enum.IsDefined(typeof(CasinoEnum.CasinoGameToyItems), _toyItemId))
                {
                    throw new ArgumentOutOfRangeException("i-id");
                }
                this._toyItem=(CasinoEnum.CasinoGameToyItems) _toyItemId;
            }
            catch (Exception)
            {
                this._toyItem = CasinoEnum.CasinoGameToyItems.BeerItem;
                Debug.LogError("Don't have this item");
            }
            
            User sender = SmartFoxConnection.Connection.UserManager.GetUserById(senderId);
            this._senderPositon = CasinoUserUtils.GetLocalPosition(sender, casinoGameScene.TotalSeat);
            // A negative recipient id means the item has no target player, and the -1 seat marks
            // that case for UpdateGUI.
            if (reciverId > -1)
            {
                User recipient = SmartFoxConnection.Connection.UserManager.GetUserById(reciverId);
                // If the lookup yields null, GetLocalPosition returns -1 for the recipient.
                this._reciverPositon = CasinoUserUtils.GetLocalPosition(recipient, casinoGameScene.TotalSeat);
            }
            else
            {
                this._reciverPositon = -1;
            }
           
        }

        public override void UpdateGUI()
        {
            if (_senderPositon > -1 && _reciverPositon > -1)
            {
                casinoItemController.SendItem(casinoGameScene.AvatarController.GetTransform(_senderPositon),
                    casinoGameScene.AvatarController.GetTransform(_reciverPositon),
                    _toyItem);
            }
            // The price lookup uses the raw id, not the enum fallback, so an unknown id may find
            // no item and skip the fly text.
            GameItem item = Context.userItemList.GetItem(_toyItemId);
            //UI update
            if (_senderPositon > -1 && item != null)
            {
                casinoAvatarController.FlyText(_senderPositon, "-" + item.itemPrice);
            }

            // case need change UI: reciver === -1

            if (_senderPositon > -1 && _reciverPositon == -1)
            {
                // A recipient id that maps to no seat also reaches this branch, since only the
                // seat is checked. The scene is cast to PokerGameScene to reach its dealer button.
                casinoItemController.SendItem(casinoGameScene.AvatarController.GetTransform(_senderPositon),
                    ((Poker.PokerGameScene)casinoGameScene).dealerButton.transform , _toyItem);
            }
        }

        public static void RunMessage(BaseEvent baseEvent,
            BaseScene gameScene)
        {
            BaseResponse response =
                   new CasinoToyItemResponse();
            response.SetParams(baseEvent, gameScene);
            response.Run(true);
        }

        protected override string Dump
        {
            get
            {
                return "CasinoToyItemResponse";
            }
        }
    }
}
