/*
 * Scene controller for the game table. It lazily looks up the game's avatar, card, chip and
 * particle controllers on its own GameObject. It sends the three game-specific server commands to
 * their response classes and passes every other command to the base scene. Repaint and cleanup
 * rebuild chips, labels and cards from room and user variables. The raise, flip and show buttons
 * are enabled or disabled from the local user's dealer status and cards. Raising goes through a
 * slider that is opened by the first click and sent on the second.
 */
using Casino;
using DG.Tweening;
using UnityEngine;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using BlackJack;


namespace BaCay
{
    public sealed class BCGameScene : CasinoGameScene
    {
        public UIButton flipCardUIButton;
        public UIButton showCardUIButton;
        public UIButton raiseUIButton;
        public UICasinoSlider raiseUISlider;

        public bool lockPlayFlag = false;
        public bool playedCardFlag = false;

        public int roomMaxRaise;
        public TimerController timerController;


        public UILabel lbGameName;
        public UILabel lbMaxBet;

        /// <summary>
        /// Room bet for the current group, cached by RepaintScene when a room is joined.
        /// </summary>
        int _betChip;

        CasinoAvatarController _avatarController;
        /// <summary>
        /// Like the other controller properties, this is resolved once from the same GameObject and
        /// cached. While the component is missing it stays null and the lookup is retried on each
        /// access.
        /// </summary>
        public override CasinoAvatarController AvatarController
        {
            get
            {
                if(_avatarController == null)
                {
                    _avatarController = GetComponent<BCAvatarController>();
                }
                return _avatarController;
            }
        }

        CasinoParticleController _particlesController;
        public override CasinoParticleController ParticleController
        {
            get
            {
                if (_particlesController == null)
                {
                    _particlesController = GetComponent<BCParticleController>();
                }
                return _particlesController;
            }
        }

        CasinoCardController _cardControler;
        public override CasinoCardController CardController
        {
            get
            {
                if(_cardControler == null)
                {
                    _cardControler = GetComponent<BCCardController>();
                }
                return _cardControler;
            }
        }

        CasinoChipController _chipController;
        public override CasinoChipController ChipController
        {
            get
            {
                if (_chipController == null)
                {
                    _chipController = GetComponent<BCChipController>();
                }
                return _chipController;
            }
        }

        public override int TotalSeat
        {
            get
            {
                return BCConstant.TOTAL_POSITION;
            }
        }

        /// <summary>
        /// Clears tooltips and rank images around the avatar repaint, so the table redraws without
        /// leftover overlays.
        /// </summary>
        protected override void OnResume()
        {
            AvatarController.ClearAllTooltip();                                                      
            AvatarController.RepaintAvatar();
            AvatarController.ClearAllImageRank();
        }
        
        protected override void OnDealCard(BaseEvent evt)
        {
            BCDealCardResponse.RunMessage(evt, this);
        }

        protected override void OnEndGame(BaseEvent evt)
        {
            BCEndGameResponse.RunMessage(evt, this);
        }

        void OnRaiseTime(BaseEvent evt)
        {
            BCRaiseTimeResponse.RunMessage(evt, this);
        }
        
        void OnDownCard(BaseEvent evt)
        {
            BCDownCardResponse.RunMessage(evt, this);
        }

        protected override void OnStartGame(BaseEvent evt)
        {
            BCStartGameResponse.RunMessage(evt, this);
        }
        
        /// <summary>
        /// Only raise-time, down-card and raise are handled here; any other command string falls
        /// through to the base scene.
        /// </summary>
        public override void OnExtensionResponse(BaseEvent evt)
        {
            SFSObject parameters = (SFSObject)evt.Params["params"];
            string cmd = (string)evt.Params["cmd"];
            Debug.Log("cmd: " + cmd + " OnExtensionResponse" + parameters.GetDump());
            switch (cmd)
            {
                case BCResponseCmdTags.RAISE_TIME:
                    OnRaiseTime(evt);
                    break;
                case BCResponseCmdTags.DOWN_CARD:
                    OnDownCard(evt);
                    break;
                case BCResponseCmdTags.RAISE:
                    OnRaiseResponse(evt);
                    break;
                default:
                    base.OnExtensionResponse(evt);
                    break;
            }
        }

        void OnRaiseResponse(BaseEvent evt)
        {
            BCRaiseResponse.RunMessage(evt, this);
        }
        
        /// <summary>
        /// The empty bodies replace the base implementations, so these events do nothing in this
        /// scene.
        /// </summary>
        protected override void OnRotatePlayer(BaseEvent evt)
        {
        }
        
        protected override void OnUserAction(BaseEvent evt)
        {
        }


        /// <summary>
        /// The pot is read from the "r-pot" room variable, so it is redrawn after every room
        /// variable update.
        /// </summary>
        public override void OnRoomVariablesUpdate(Sfs2X.Core.BaseEvent evt)
        {
            base.OnRoomVariablesUpdate(evt);
            ((BCChipController)ChipController).RepaintPot();
        }


        /// <summary>
        /// Clears registered animations and points the static slider reference at this scene's
        /// slider. It then disables all actions until later responses enable them.
        /// </summary>
        public override void InitScene()
        {
            base.InitScene();
            AnimationDictionary.Clear();
            UICasinoSlider.current = raiseUISlider;
            ((BCCardController)CardController).Init36Card();
            EnableFunctionAction(false);
        }

        public override string TableInfo
        {
            get
            {
                int betChip = Context.GetBetRoomChipByGroup(Context.currentGroupIndex);
                return Language.BET + ": " + betChip.FormatChip() + " " + Language.CHIP;
            }

        }

        /// <summary>
        /// Chips are first removed and the spawn returned to its pool, then pot and bets are
        /// redrawn from variables, so repeated repaints never stack chips. Labels update only when
        /// a room is joined.
        /// </summary>
        public override void RepaintScene(string debug)
        {
            base.RepaintScene(debug);
            AvatarController.RepaintAvatar();

            ChipController.RemoveAllChip();                                                             
            HideChipSpawn();                                                                                
            ((BCChipController)ChipController).RepaintPot();
            ((BCChipController)ChipController).RepaintAllUserBetChip();

            if (SmartFoxConnection.Connection.LastJoinedRoom != null)
            {
                lbGameName.text = Language.GetGameName(Context.currentGameId);
                lbMaxBet.text = BCLanguage.BC_MAX + ": " + BCRoomUtils.GetMaxBetChip().FormatChip() + " " + Language.CHIP;
                _betChip = Context.GetBetRoomChipByGroup(Context.currentGroupIndex);
                SetTableInfo(Language.BET + ": " + _betChip.FormatChip() + " " + Language.CHIP);

            }

        }

        /// <summary>
        /// The first click only opens the slider. A click while it is open sends the slider value,
        /// then resets and hides the slider.
        /// </summary>
        public void OnClickRaiseButton()
        {
            if (!raiseUISlider.isActiveAndEnabled)
            {
                raiseUISlider.gameObject.SetActive(true);
            }
            else
            {
                Debug.Log("Send bet:" + UICasinoSlider.CurrentValue);

                BCRaiseRequest.SendMessage(UICasinoSlider.CurrentValue);

                raiseUISlider.value = 0;

                raiseUISlider.gameObject.SetActive(false);
            }

        }

        /// <summary>
        /// Called by name: BCRaiseResponse registers "OnQuickRaiseButton" as the slider's
        /// quick-value target.
        /// </summary>
        public void OnQuickRaiseButton(int value)
        {
            Debug.Log("Send bet:" + value);
            BCRaiseRequest.SendMessage(value);
            
            raiseUISlider.value = 0;
            raiseUISlider.gameObject.SetActive(false);
        }

        /// <summary>
        /// Flips and highlights the cards at seat 0, disables both card buttons and then tells the
        /// server, so the show cannot be sent twice from the UI.
        /// </summary>
        public void OnClickShowCardButton()
        {
            ((BCCardController)CardController).FlipCards(0);
            ((BCCardController)CardController).HighLight();
            EnableCardFunctionAction(false);
            BCDownCardRequest.SendMessage();
        }

        /// <summary>
        /// Only the flip button is disabled and no request is sent. The show button stays usable
        /// after a local flip.
        /// </summary>
        public void OnClickFlipCardButton()
        {
            flipCardUIButton.isEnabled = false;
            ((BCCardController)CardController).FlipCards(0);
        }

        /// <summary>
        /// Returns held and history cards to the deck, resets the deck and pot, then repaints bet
        /// chips. It finally removes highlights and returns the chip spawn, leaving the table ready
        /// for the next deal.
        /// </summary>
        public override void ClearAfterGameEnding()
        {
            base.ClearAfterGameEnding();
            ItemsController.RemoveAllItem();
            ((BCCardController)CardController).MoveHoldCardToDeck();
            ((BCCardController)CardController).MoveHistoryCardToDeck();
            ((BCCardController)CardController).ResetDeckCards();
            CardController.GetCardContainer(0).hasChildBoxCollider = false;
            ((BCChipController)ChipController).ResetPot();
            ((BCChipController)ChipController).RepaintAllUserBetChip();
            ((BCCardController)CardController).MoveHoldCardToDeck();
            ((BCCardController)CardController).RemoveHighLightCards();
            HideChipSpawn();
        }

        public override void ClearAtJoinRoom()
        {
            base.ClearAtJoinRoom();
        }

        public void HideChipSpawn()
        {
            ChipController.chipSpawn.ReturnPooledObject();
        }

        public void EnableFunctionAction(bool isEnabled)
        {
            EnableCardFunctionAction(isEnabled);
            EnableRaiseFunctionAction(isEnabled);
        }

        /// <summary>
        /// Card buttons are enabled only when isEnabled is true and the local user's "listCard"
        /// variable is non-empty. With no cards dealt, both stay disabled even for true.
        /// </summary>
        public void EnableCardFunctionAction(bool isEnabled)
        {
            bool functionEnabled = !(BCUserUtils.GetListCard(smartFox.MySelf).Equals(string.Empty)) && isEnabled;
            flipCardUIButton.isEnabled = functionEnabled;
            showCardUIButton.isEnabled = functionEnabled;
        }

        /// <summary>
        /// The dealer can never raise: with isEnabled true, the button is enabled only when the
        /// local user is not the dealer. The slider is hidden only when disabling, so enabling
        /// never pops it open.
        /// </summary>
        public void EnableRaiseFunctionAction(bool isEnabled)
        {
            User dealer = BCRoomUtils.GetDealer();
            bool isMeDealer = (dealer != null && dealer.IsItMe);

            raiseUIButton.isEnabled = isEnabled;

            var functionEnabled = !isMeDealer && isEnabled;

            raiseUIButton.isEnabled = functionEnabled;

            if(!isEnabled)
            {
                raiseUISlider.gameObject.SetActive(isEnabled);
            }
        }

        public override bool IsPlaying()
        {
            return BCUserUtils.isPlaying();
        }
    }
}
