/*
 * Handles a deal-card server event for the Sam table. UpdateBusiness takes the dash-separated card
 * string under the event's "data" key, splits it into deckArray and stores it on the local user.
 * UpdateGUI then clears the table, registers a SAMDealCardAnimation under the DEALCARD key and
 * runs it. Both completion callbacks drop that key, repaint and clear the selected cards; the
 * forced one also hides chip spawns and flying text. RunMessage creates an instance, binds the
 * event and scene to it and calls Run(true).
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using Casino;

namespace Sam{
    public class SAMDealCardResponse : SAMBaseResponse {
        public SAMGameScene samGameScene;
        public string[] deckArray;

        SAMCardController _SAMCardController
        {
            get { return (SAMCardController)samGameScene.CardController; }
        }

        public override void UpdateBusiness() {
            // baseScene is cast only here, so UpdateGUI depends on UpdateBusiness having run
            // first.
            samGameScene = (SAMGameScene)baseScene;
            string data = string.Empty;
            if (evt != null) {
                var sfso = (Sfs2X.Entities.Data.SFSObject)evt.Params ["params"];
                if (sfso != null && sfso.ContainsKey ("data")) {
                    data = sfso.GetUtfString ("data");
                }
            }
            // An empty string would split into one empty entry, so no data gives a zero-length
            // deckArray instead.
            if(string.IsNullOrEmpty(data)){
                deckArray = new string[0];
            } else {
                deckArray = data.Split('-');
            }
            SAMUserUtils.SetListCardProperty(SmartFoxConnection.Connection.MySelf, data);
        }

        public override void UpdateGUI() {
            MusicManager.instance.PlaySound(CasinoAudioClipName.soundDealCard);
            samGameScene.ClearAtStartGame();

            Context.OnDeletegateNone onUpdateGUINormal = delegate {
                samGameScene.AnimationDictionary.Remove(SAMConstant.AnimationType.DEALCARD);
                samGameScene.RepaintScene("DealCardResponse");
                _SAMCardController.ClearCardSelected();
            };
            Context.OnDeletegateNone onUpdateGUIforce = delegate {
                samGameScene.AnimationDictionary.Remove(SAMConstant.AnimationType.DEALCARD);
                samGameScene.RepaintScene("DealCardResponse");
                _SAMCardController.ClearCardSelected();
                samGameScene.HideChipSpawn();
                samGameScene.AvatarController.HideFlyText();
            };
            BaseAnimation animation = new SAMDealCardAnimation(this, onUpdateGUINormal, onUpdateGUIforce);
            // The animation is added before Run, so a callback that fires during Run still finds
            // the entry to remove.
            samGameScene.AnimationDictionary.Add(SAMConstant.AnimationType.DEALCARD, animation);
            animation.Run();
        }

        public static void RunMessage(Sfs2X.Core.BaseEvent evt, BaseScene gameScene) {
            BaseResponse instance = new SAMDealCardResponse ();
            instance.SetParams (evt, gameScene);
            instance.Run (true);
        }

        protected override string Dump {
            get { return "DealCardResponse"; }
        }
    }
}
