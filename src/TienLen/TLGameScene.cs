using Casino;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using UnityEngine;

namespace TienLen
{
    /// <summary>
    /// Scene of the online Tien Len table: four seats, the play, pass and sort buttons, and the
    /// routing of the game's server commands to their responses.
    /// </summary>
    public sealed class TLGameScene : CasinoGameScene
    {
        public UIButton playUIButton;
        public UIButton passUIButton;
        public UIButton sortUIButton;

        // Set while a play or pass of mine is on its way; the turn rotation clears them.
        public bool lockPlayFlag = false;
        public bool playedCardFlag = false;

        TLCardController _cardController;
        TLAvatarController _avatarController;
        TLParticleController _particleController;
        TLChipController _chipController;

        public override CasinoCardController CardController
        {
            get
            {
                if (_cardController == null)
                {
                    _cardController = GetComponent<TLCardController>();
                }
                return _cardController;
            }
        }

        public override CasinoAvatarController AvatarController
        {
            get
            {
                if (_avatarController == null)
                {
                    _avatarController = GetComponent<TLAvatarController>();
                }
                return _avatarController;
            }
        }

        public override CasinoParticleController ParticleController
        {
            get
            {
                if (_particleController == null)
                {
                    _particleController = GetComponent<TLParticleController>();
                }
                return _particleController;
            }
        }

        public override CasinoChipController ChipController
        {
            get
            {
                if (_chipController == null)
                {
                    _chipController = GetComponent<TLChipController>();
                }
                return _chipController;
            }
        }

        TLCardController TLCardController
        {
            get { return (TLCardController)CardController; }
        }

        public override int TotalSeat
        {
            get { return 4; }
        }

        public override string TableInfo
        {
            get { return "TIẾN LÊN\n" + Language.BET + ": " + Context.GetBetRoomChipByGroup(Context.currentGroupIndex); }
        }

        protected override void OnResume()
        {
            base.OnResume();
            playedCardFlag = false;
        }

        protected override void OnDealCard(BaseEvent evt)
        {
            // Running animations end first, so the deal does not start on cards still moving.
            AnimationDictionary.ForceCompleteAnimation();
            TLDealCardResponse.RunMessage(evt, this);
        }

        protected override void OnRotatePlayer(BaseEvent evt)
        {
            TLRotatePlayerResponse.RunMessage(evt, this);
        }

        protected override void OnUserAction(BaseEvent evt)
        {
            TLUserActionResponse.RunMessage(evt, this);
        }

        protected override void OnEndGame(BaseEvent evt)
        {
            Sam.SAMEndGameResponse.RunMessage(evt, this);
        }

        public override void OnExtensionResponse(BaseEvent evt)
        {
            switch ((string)evt.Params["cmd"])
            {
                case ResponseCmdTags.RESET_CYCLE:
                    TLResetCycleResponse.RunMessage(evt, this);
                    break;
                case ResponseCmdTags.PUNISH:
                    TLPunishResponse.RunMessage(evt, this);
                    break;
                case ResponseCmdTags.SUB_PUNISH:
                    TLSubPunishResponse.RunMessage(evt, this);
                    break;
                case RequestCmdTags.SIT_DOWN:
                    TLSitdownResponse.RunMessage(evt, this);
                    break;
                default:
                    base.OnExtensionResponse(evt);
                    break;
            }
        }

        /// <summary>
        /// The hand property is cleared first, so a later repaint does not bring back stale cards.
        /// </summary>
        public override void InitScene()
        {
            base.InitScene();
            TLUserUtils.SetListCardProperty(smartFox.MySelf, string.Empty);
            TLCardController.Init52Card();
            EnablePlayPassAction(false, false);
        }

        public override void RepaintScene(string debug)
        {
            base.RepaintScene(debug);
            EnablePlayPassAction(false, passUIButton.isEnabled);
            HideChipSpawn();
        }

        public void OnClickPassButton()
        {
            EnablePlayPassAction(false, false);
            SendFoldRequest("Click Pass");
            AvatarController.StopThinking("OnClickPassButton");
            lockPlayFlag = true;
        }

        /// <summary>
        /// Raises the hint; Play turns on, as at a press, when it beats the table.
        /// </summary>
        public void OnClickHintButton()
        {
            TLCardController.SuggestCards();
            if (!lockPlayFlag)
            {
                EnablePlayPassAction(TLHandEvaluator.CheckValid(TLCardController.CardSelected, TLCardController.EvalueResult), passUIButton.isEnabled);
            }
        }

        /// <summary>
        /// Each press moves to the next order and clears the selection.
        /// </summary>
        public void OnClickSortButton()
        {
            TLCardController.ClearCardSelected();
            EnablePlayPassAction(false, passUIButton.isEnabled);
            ((UITLGrid)CardController.GetCardContainer(0)).SortPosition();
        }

        /// <summary>
        /// The cards move before the request goes out; SendPlayCardRequest reads the selection,
        /// so it is cleared only after the send.
        /// </summary>
        public void OnClickPlayButton()
        {
            if (lockPlayFlag)
            {
                return;
            }
            EnablePlayPassAction(false, false);
            lockPlayFlag = true;
            User actor = CasinoRoomUtils.GetActor("OnClickPlayButton");
            if (actor != null && actor.IsItMe)
            {
                MusicManager.instance.PlaySound(CasinoAudioClipName.soundDealCard);
                playedCardFlag = true;
                TLCardController.PlayCards(TLCardController.CardSelected);
                CardController.RepositionCardContainer(0);
                SendPlayCardRequest();
                TLCardController.AddSelectToHistory();
                TLCardController.CardSelected.Clear();
                AvatarController.StopThinking("OnClickPlayButton");
            }
        }

        /// <summary>
        /// Every seat's timer calls this at its end; only my own timeout acts: the hint's play if
        /// it beats the table, else a pass.
        /// </summary>
        public void OnEndThinkingOfMe()
        {
            User actor = CasinoRoomUtils.GetActor("OnEndThinkingOfMe");
            if (actor == null || !actor.IsItMe || TLUserUtils.GetLocalPosition(actor) != 0 || lockPlayFlag)
            {
                return;
            }
            TLCardController cards = TLCardController;
            cards.BotSuggestCards();
            if (TLHandEvaluator.CheckValid(cards.CardSelected, cards.EvalueResult))
            {
                OnClickPlayButton();
            }
            else
            {
                OnClickPassButton();
            }
        }

        public override void ClearAfterGameEnding()
        {
            base.ClearAfterGameEnding();
            TLUserUtils.SetListCardProperty(smartFox.MySelf, string.Empty);
            TLCardController.MoveHoldCardToDeck();
            TLCardController.MoveHistoryCardToDeck();
            TLCardController.ResetDeckCards();
            HideChipSpawn();
        }

        public override void ClearAtJoinRoom()
        {
            base.ClearAtJoinRoom();
            TLUserUtils.ReadListCardVariable(smartFox.MySelf);
        }

        public void HideChipSpawn()
        {
            ChipController.chipSpawn.ReturnPooledObject();
        }

        public override void ClearAtStartGame()
        {
            base.ClearAtStartGame();
            TLCardController.EvalueResult = null;
            TLCardController.MoveHoldCardToDeck();
            TLCardController.MoveHistoryCardToDeck();
            TLCardController.ResetDeckCards();
        }

        /// <summary>
        /// The buttons are on only on my turn; play and pass show or hide together, and sort is
        /// only ever turned on here.
        /// </summary>
        public void EnablePlayPassAction(bool isPlayEnabled, bool isPassEnabled)
        {
            User actor = CasinoRoomUtils.GetActor("EnablePlayPassAction");
            bool myTurn = actor != null && actor.IsItMe;
            playUIButton.isEnabled = myTurn && isPlayEnabled;
            passUIButton.isEnabled = myTurn && isPassEnabled;
            bool isActiveChoice = playUIButton.isEnabled || passUIButton.isEnabled;
            playUIButton.gameObject.SetActive(isActiveChoice);
            passUIButton.gameObject.SetActive(isActiveChoice);
            if (isActiveChoice)
            {
                sortUIButton.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// A pass is sent only by the actor, a player at local seat 0, with more than one player
        /// in the room. An empty action object means pass.
        /// </summary>
        public void SendFoldRequest(string debug)
        {
            User me = CasinoRoomUtils.GetActor("Fold");
            if (me != null && me.IsItMe && me.IsPlayer && TLUserUtils.GetLocalPosition(me) == 0 && RoomUtils.GetPlayerCount() > 1)
            {
                Debug.Log("fold: " + debug);
                TLCardController.ClearCardSelected();
                EnablePlayPassAction(false, false);
                CardController.RepositionCardContainer(0);
                Sam.SAMUserActionRequest.SendMessage(new SFSObject());
                lockPlayFlag = true;
                AvatarController.ShowFold(0, true);
            }
        }

        public void SendPlayCardRequest()
        {
            SFSObject data = new SFSObject();
            data.PutUtfString("data", TLCardController.GetSelectedCard());
            Sam.SAMUserActionRequest.SendMessage(data);
        }

        /// <summary>
        /// Playing: I am a player and hold cards, or the room is not waiting.
        /// </summary>
        public override bool IsPlaying()
        {
            bool inGame = TLUserUtils.GetCardCount(smartFox.MySelf) > 0 || RoomUtils.GetGameState() != JokerEnum.ClientGameState.GS_IN_GAME_WAITING;
            return inGame && smartFox.MySelf.IsPlayer;
        }
    }
}
