/*
 * Game scene for this four-seat card game. It sends server extension commands to their Response
 * classes, drives the play, pass and sort buttons and the sam widget, and sends the player's
 * requests. Each controller is looked up lazily on the same GameObject, and many calls cast
 * CardController to SAMCardController. lockPlayFlag is set by a play, a pass or a fold. While it
 * is set, a second play is blocked and card presses no longer change the buttons.
 */
using System;
using Casino;
using DG.Tweening;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using UnityEngine;
using System.Collections.Generic;

namespace Sam {
    public sealed class SAMGameScene : CasinoGameScene {
        /// <summary>
        /// These three buttons are shown and hidden by EnablePlayPassAction.
        /// </summary>
        public UIButton playUIButton;
        public UIButton passUIButton;
        public UIButton sortUIButton;

        /// <summary>
        /// Shown by OnShowCallSam. It is hidden when either sam button is clicked, on player
        /// rotation, and when a call-sam result with value 1 arrives.
        /// </summary>
        public GameObject samWidget;

        public TimerController timerController;

        private CasinoCardController _cardControler;

        private CasinoAvatarController _avatarControler;

        private CasinoParticleController _particlesController;


        private CasinoChipController _chipController;




        // Play cards variables

        public bool lockPlayFlag = false;
        /// <summary>
        /// Set when the local player plays; OnResume clears it.
        /// </summary>
        public bool playedCardFlag = false;



        /// <summary>
        /// Every cast to SAMCardController in this class relies on this lookup finding that
        /// component.
        /// </summary>
        public override CasinoCardController CardController {
            get {
                if (_cardControler == null) {
                    _cardControler = GetComponent<SAMCardController>();
                }
                return _cardControler;
            }
        }


        public override CasinoAvatarController AvatarController {
            get {
                if (_avatarControler == null) {
                    _avatarControler = GetComponent<SAMAvatarController>();
                }
                return _avatarControler;
            }
        }

        public override CasinoParticleController ParticleController {
            get {
                if (_particlesController == null) {
                    _particlesController = GetComponent<SAMParticleController>();
                }
                return _particlesController;
            }
        }

        public override CasinoChipController ChipController {
            get {
                if (_chipController == null) {
                    _chipController = GetComponent<SAMChipController>();
                }
                return _chipController;
            }
        }

        /// <summary>
        /// The four seats also match the four grids that SAMCardController lays out for other
        /// players.
        /// </summary>
        public override int TotalSeat {
            get { return 4; }
        }

        protected override void OnResume() {
            base.OnResume();
            playedCardFlag = false;
        }

        /// <summary>
        /// Finishes any running animations before the deal is handled.
        /// </summary>
        protected override void OnDealCard(BaseEvent evt) {
            AnimationDictionary.ForceCompleteAnimation();
            SAMDealCardResponse.RunMessage(evt, this);
        }

        /// <summary>
        /// Stops the timer and hides the sam widget before the response handles the new turn.
        /// </summary>
        protected override void OnRotatePlayer(BaseEvent evt) {
            timerController.StopRaising("OnRotatePlayer");
            samWidget.SetActive(false);
            SAMRotatePlayerResponse.RunMessage(evt, this);
        }

        protected override void OnUserAction(BaseEvent evt) {
            SAMUserActionResponse.RunMessage(evt, this);
        }

        protected void OnPunish(BaseEvent evt) {
            SAMPunishResponse.RunMessage(evt, this);
        }

        protected void OnSubPunish(BaseEvent evt) {
            SAMSubPunishResponse.RunMessage(evt, this);
        }

        protected override void OnEndGame(BaseEvent evt) {
            SAMEndGameResponse.RunMessage(evt, this);
        }

        protected override void OnStartGame(BaseEvent evt) {
        }

        /// <summary>
        /// Shows the sort button and the sam widget only if the local player has a seat and holds
        /// at least one card.
        /// </summary>
        private void OnShowCallSam(BaseEvent evt) {
            gameObject.GetComponent<SAMAvatarController>().StartThinkingSam(1, 15);
            int localPosition = SAMUserUtils.GetLocalPosition(smartFox.MySelf);
            if (localPosition > -1) {
                if (CardController.GetCardContainer(localPosition).GetCardList().Count > 0) {
                    sortUIButton.gameObject.SetActive(true);
                    samWidget.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Stops the thinking display for the sender. A CALL_SAM value of 1 also hides the widget
        /// and stops thinking with position -1.
        /// </summary>
        private void OnCallSam(BaseEvent evt) {
            SFSObject sfso = (SFSObject) evt.Params["params"];
            int sfsId = sfso.GetInt("sfsId");
            SAMAvatarController avatarCtrl = gameObject.GetComponent<SAMAvatarController>();
            int localPosition = SAMUserUtils.GetLocalPosition(SAMRoomUtils.GetUser(sfsId));
            avatarCtrl.StopThinkingSam(localPosition, "huy sam");
            if (sfso.GetInt(SamParams.CALL_SAM) == 1) {

                samWidget.SetActive(false);
                avatarCtrl.StopThinkingSam(-1, string.Empty);

            }
            Debug.Log("OnCallSam: id=" + sfso.GetInt("sfsId") + " ,baosam= "+ sfso.GetInt(SamParams.CALL_SAM));
        }

        /// <summary>
        /// Only this game's commands and sit-down are handled here; every other command goes to the
        /// base scene.
        /// </summary>
        public override void OnExtensionResponse(BaseEvent evt) {
            SFSObject dt = (SFSObject) evt.Params["params"];
            String cmd = (String) evt.Params["cmd"];

            Debug.Log("cmd: " + cmd + " OnExtensionResponse" + dt.GetDump());

            switch (cmd) {
                case "s-resetCycle":
                {
                    OnResetCycle(evt);
                    break;
                }

                case "s-punish":
                {
                    OnPunish(evt);
                    break;
                }

                case "s-sub-punish":
                {
                    OnSubPunish(evt);
                    break;
                }
                case "s-call-sam":
                {
                    OnCallSam(evt);
                    break;
                }
                case "s-show-call-sam":
                {
                    OnShowCallSam(evt);
                    break;
                }
                case RequestCmdTags.SIT_DOWN:
                {
                    SAMSitdownResponse.RunMessage(evt, this);
                    break;
                }
                default:
                {
                    base.OnExtensionResponse(evt);
                    break;
                }
            }
        }

        private void OnResetCycle(BaseEvent evt) {
            SAMResetCycleResponse.RunMessage(evt, this);
        }

        /// <summary>
        /// Clears the local player's card property and creates CardSelected before any card can be
        /// pressed. It then fills the deck and hides both action buttons.
        /// </summary>
        public override void InitScene() {
            base.InitScene();
            SAMUserUtils.SetListCardProperty(SmartFoxConnection.Connection.MySelf, string.Empty);
            ((SAMCardController) CardController).CardSelected = new List<SAMCard>();
            ((SAMCardController) CardController).Init52Card();
            EnablePlayPassAction(false, false);
        }

        /// <summary>
        /// Game name and bet on two lines; for a group bet of 1000, the second line is the BET
        /// label followed by ": 1000".
        /// </summary>
        public override string TableInfo {
            get {
                int betRoomChip = Context.GetBetRoomChipByGroup(Context.currentGroupIndex);
                return "SÂM" + "\n" + Language.BET + ": " + betRoomChip;
            }
        }

        /// <summary>
        /// After a repaint, play starts off until a valid selection is made, while pass keeps its
        /// current state.
        /// </summary>
        public override void RepaintScene(string debug) {
            base.RepaintScene(debug);
            EnablePlayPassAction(false, passUIButton.isEnabled);
            HideChipSpawn();
        }

        public void OnClickSamButton() {
            samWidget.SetActive(false);
            SendSamRequest();
        }

        public void OnClickCancelSamButton() {
            samWidget.SetActive(false);
            SendCancelSamRequest();
        }

        /// <summary>
        /// Turns both buttons off, sends the fold, and locks play so later presses cannot re-enable
        /// them.
        /// </summary>
        public void OnClickPassButton() {
            Debug.Log("OnClickPassButton");
            EnablePlayPassAction(false, false);
            SendFoldRequest("0:Click Pass");
            AvatarController.StopThinking("OnClickPassButton");
            lockPlayFlag = true;
        }


        /// <summary>
        /// Empties the selection list without unselecting the cards, turns play off and pass on
        /// (only if it is the local player's turn), and moves the hand to the next sort mode.
        /// </summary>
        public void OnClickSortButton() {
            Debug.Log("OnClickSortButton");
            ((SAMCardController) CardController).CardSelected.Clear();
            EnablePlayPassAction(false, true);
            ((UISAMGrid) CardController.GetCardContainer(0)).SortPosition();
        }

        /// <summary>
        /// Order matters. PlayCards shifts the history and shows the selection in history1, and
        /// EvalueResult is taken from a copy of the selection. SendPlayCardRequest reads the
        /// selection, removing duplicates and sorting it, before AddSelectToHistory and Clear run.
        /// </summary>
        public void OnClickPlayButton() {
            if (lockPlayFlag) {
                Debug.Log("Locking Play Button");
                return;
            }
            EnablePlayPassAction(false, false);
            lockPlayFlag = true;
            User actor = SAMRoomUtils.GetActor("OnClickPlayButton");
            if (actor != null && actor.IsItMe) {
                MusicManager.instance.PlaySound(CasinoAudioClipName.soundDealCard);
                playedCardFlag = true;
                ((SAMCardController) CardController).PlayCards(((SAMCardController) CardController).CardSelected);
                ((SAMCardController) CardController).EvalueResult = SAMHandEvaluator.getEvalueCard(new List<SAMCard>(((SAMCardController) CardController).CardSelected));
                CardController.RepositionCardContainer(0);
                SendPlayCardRequest();
                ((SAMCardController) CardController).AddSelectToHistory();
                ((SAMCardController) CardController).CardSelected.Clear();
                AvatarController.StopThinking("OnClickPlayButton");
            }
            else {
                Debug.Log("OnClickPlayButton Actor Error");
            }
        }

        /// <summary>
        /// Empties the local player's card property, returns all hand and history cards to the
        /// deck, resets them, and hides chips.
        /// </summary>
        public override void ClearAfterGameEnding() {
            base.ClearAfterGameEnding();
            SAMUserUtils.SetListCardProperty(SmartFoxConnection.Connection.MySelf, string.Empty);
            ((SAMCardController) CardController).MoveHoldCardToDeck();
            ((SAMCardController) CardController).MoveHistoryCardToDeck();
            ((SAMCardController) CardController).ResetDeckCards();
            HideChipSpawn();
        }

        public override void ClearAtJoinRoom() {
            base.ClearAtJoinRoom();
            SAMUserUtils.ReadListCardVariable(SmartFoxConnection.Connection.MySelf);
        }

        public void HideChipSpawn() {
            ChipController.chipSpawn.ReturnPooledObject();
        }

        /// <summary>
        /// Sets EvalueResult to null so suggestions stay off until a play is evaluated, then
        /// returns all cards to the deck.
        /// </summary>
        public override void ClearAtStartGame() {
            base.ClearAtStartGame();
            ((SAMCardController) CardController).EvalueResult = null;
            ((SAMCardController) CardController).MoveHoldCardToDeck();
            ((SAMCardController) CardController).MoveHistoryCardToDeck();
            ((SAMCardController) CardController).ResetDeckCards();
        }

        /// <summary>
        /// Either button is enabled only while the local player is the actor. Both buttons are
        /// shown when at least one is enabled; for example, (false, true) on your turn shows both
        /// with only pass usable. Sort is only ever shown here, never hidden.
        /// </summary>
        public void EnablePlayPassAction(bool isPlayEnabled, bool isPassEnabled) {
            User actor = SAMRoomUtils.GetActor("EnablePlayPassAction");
            bool canPlay = actor != null && actor.IsItMe && isPlayEnabled;
            bool canPass = actor != null && isPassEnabled && actor.IsItMe;
            playUIButton.isEnabled = canPlay;
            passUIButton.isEnabled = canPass;
            bool isActiveChoice = canPlay || canPass;
            playUIButton.gameObject.SetActive(isActiveChoice);
            passUIButton.gameObject.SetActive(isActiveChoice);
            if (isActiveChoice) {
                sortUIButton.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Folds only when the local player is the actor, is a player, sits at local position 0,
        /// and at least two players are in the room. The user action carries no "data" field,
        /// unlike a play.
        /// </summary>
        public void SendFoldRequest(String debug) {
            User actor = SAMRoomUtils.GetActor("Fold");
            if (actor != null && actor.IsItMe && actor.IsPlayer && SAMUserUtils.GetLocalPosition(actor) == 0 &&
                RoomUtils.GetPlayerCount() > 1) {
                ((SAMCardController) CardController).ClearCardSelected();
                EnablePlayPassAction(false, false);
                CardController.RepositionCardContainer(0);
                SAMUserActionRequest.SendMessage(new SFSObject());
                lockPlayFlag = true;
                AvatarController.ShowFold(0, true);
             }
        }

        /// <summary>
        /// Sends CALL_SAM 0, the same task that SendSamRequest sends with 1.
        /// </summary>
        public void SendCancelSamRequest() {
           SFSObject data = new SFSObject();
           data.PutInt("sfsId", SmartFoxConnection.Connection.MySelf.Id);
           data.PutInt("task", SAMTask.CALL_SAM);
           data.PutInt(SamParams.CALL_SAM, 0);
           SAMRoomCommandRequest.SendMessage(data);
        }



        public void SendSamRequest() {
            SFSObject data = new SFSObject();

            data.PutInt("sfsId", SmartFoxConnection.Connection.MySelf.Id);
            data.PutInt("task", SAMTask.CALL_SAM);
            data.PutInt(SamParams.CALL_SAM, 1);
            SAMRoomCommandRequest.SendMessage(data);
        }


        /// <summary>
        /// Sends the selection as one '-'-joined string, for example "3s-3h".
        /// </summary>
        public void SendPlayCardRequest() {
            String cards = ((SAMCardController) CardController).GetSelectedCard();
            SFSObject data = new SFSObject();
            data.PutUtfString("data", cards);
            SAMUserActionRequest.SendMessage(data);
        }

        /// <summary>
        /// Counts as playing when the user is a player and either holds cards or the room is not in
        /// the waiting state.
        /// </summary>
        public override bool IsPlaying() {
            bool isInGame =
                SAMUserUtils.GetCardCount(SmartFoxConnection.Connection.MySelf) > 0 ||
                RoomUtils.GetGameState() != JokerEnum.ClientGameState.GS_IN_GAME_WAITING;
            return isInGame && SmartFoxConnection.Connection.MySelf.IsPlayer;
        }
    }
}
