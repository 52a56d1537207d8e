using Sfs2X.Core;
using Sfs2X.Entities.Data;
using UnityEngine;

namespace Casino
{
    /// <summary>
    /// Base of the online table scenes. The scene component sits on the same GameObject as its
    /// controllers; it sends the room's SmartFox events to the responses and the shared server
    /// commands to their handlers.
    /// </summary>
    public abstract class CasinoGameScene : GameScene
    {
        public abstract CasinoAvatarController AvatarController { get; }
        public abstract CasinoParticleController ParticleController { get; }
        public abstract CasinoCardController CardController { get; }
        public abstract CasinoChipController ChipController { get; }
        public abstract int TotalSeat { get; }
        public abstract string TableInfo { get; }
        public abstract bool IsPlaying();

        public UILabel tableInfoLabel;

        CasinoItemController _itemsController;
        public CasinoItemController ItemsController
        {
            get
            {
                if (_itemsController == null)
                {
                    _itemsController = GetComponent<CasinoItemController>();
                }
                return _itemsController;
            }
        }

        readonly AnimationDictionary _animationDictionary = new AnimationDictionary();
        public AnimationDictionary AnimationDictionary
        {
            get { return _animationDictionary; }
        }

        protected override void Start()
        {
            base.Start();
            InitScene();
        }

        protected override void AddEventListeners()
        {
            base.AddEventListeners();
            smartFox.AddEventListener(SFSEvent.ROOM_JOIN, evt => CasinoJoinRoomResponse.RunMessage(evt, this));
            smartFox.AddEventListener(SFSEvent.ROOM_JOIN_ERROR, evt => JoinRoomErrorResponse.RunMessage(evt, this));
            smartFox.AddEventListener(SFSEvent.USER_ENTER_ROOM, evt => CasinoUserEnterRoomResponse.RunMessage(evt, this));
            smartFox.AddEventListener(SFSEvent.USER_EXIT_ROOM, evt => CasinoSFSUserLeaveRoomResponse.RunMessage(evt, this));
            smartFox.AddEventListener(SFSEvent.USER_VARIABLES_UPDATE, evt => CasinoUpdateUserVariable.RunMessage(evt, this));
            smartFox.AddEventListener(SFSEvent.ROOM_VARIABLES_UPDATE, OnRoomVariablesUpdate);
            smartFox.AddEventListener(SFSEvent.PUBLIC_MESSAGE, evt => CasinoPublicMessageResponse.RunMessage(evt, this));
            smartFox.AddEventListener(SFSEvent.CONNECTION_LOST, evt => ForceShowMainmenu((string)evt.Params["reason"]));
        }

        /// <summary>
        /// The shared commands, reached after the table's own switch.
        /// </summary>
        public override void OnExtensionResponse(BaseEvent evt)
        {
            switch ((string)evt.Params["cmd"])
            {
                case ResponseCmdTags.DEAL_CARD:
                    OnDealCard(evt);
                    break;
                case ResponseCmdTags.START_GAME:
                    ClearAtStartGame();
                    OnStartGame(evt);
                    break;
                case ResponseCmdTags.ACTOR_ROTATED:
                    OnRotatePlayer(evt);
                    break;
                case ResponseCmdTags.END_GAME:
                    OnEndGame(evt);
                    break;
                case RequestCmdTags.USER_ACTION:
                    OnUserAction(evt);
                    break;
                case CasinoResponseCmdTags.SYSTEM_USER_TOOLTIP:
                    CasinoUserTooltipResponse.RunMessage(evt, this);
                    break;
                case CasinoResponseCmdTags.SHOW_IMAGE:
                    CasinoPictureResponse.RunMessage(evt, this);
                    break;
                case CasinoResponseCmdTags.LEVEL_UP:
                    CasinoLevelUpResponse.RunMessage(evt, this);
                    break;
                case CasinoResponseCmdTags.RECEIVED_TOY:
                    CasinoToyItemResponse.RunMessage(evt, this);
                    break;
                case CasinoResponseCmdTags.SYSTEM_USER_FLY_TEXT:
                    CasinoUserFlyTextResponse.RunMessage(evt, this);
                    break;
                default:
                    base.OnExtensionResponse(evt);
                    break;
            }
        }

        protected virtual void OnDealCard(BaseEvent evt)
        {
        }

        protected virtual void OnStartGame(BaseEvent evt)
        {
        }

        protected virtual void OnEndGame(BaseEvent evt)
        {
        }

        protected virtual void OnRotatePlayer(BaseEvent evt)
        {
            AvatarController.RepaintTimeThinking();
        }

        protected virtual void OnUserAction(BaseEvent evt)
        {
            RepaintScene("OnUserAction");
        }

        public virtual void OnRoomVariablesUpdate(BaseEvent evt)
        {
            Context.clientGameState = RoomUtils.GetGameState();
        }

        void OnApplicationPause(bool isPaused)
        {
            if (!isPaused)
            {
                OnResume();
            }
        }

        protected virtual void OnResume()
        {
            RepaintScene("OnResume");
        }

        public virtual void InitScene()
        {
            Context.SceneName = gameObject.name;
            AnimationDictionary.Clear();
        }

        public override void RepaintScene(string debug)
        {
            Debug.Log("RepaintScene: " + debug);
            AvatarController.RepaintAvatar();
            CardController.RepaintCard(debug);
            ChipController.RepaintChip();
            SetTableInfo(TableInfo);
        }

        public void SetTableInfo(string info)
        {
            if (tableInfoLabel != null)
            {
                tableInfoLabel.text = info;
            }
        }

        public virtual void ClearAfterGameEnding()
        {
            AvatarController.StopThinking("ClearAfterGameEnding");
            AvatarController.ClearAllTooltip();
            AvatarController.HideFlyText();
            AvatarController.ClearAllLevelUp();
            AvatarController.ClearAllImageRank();
            for (int i = 0; i < TotalSeat; i++)
            {
                AvatarController.ShowFold(i, false);
                AvatarController.ShowFault(i, false);
            }
        }

        public virtual void ClearAtJoinRoom()
        {
            AnimationDictionary.ForceCompleteAnimation();
            StopAllCoroutines();
            AvatarController.ResetKickState();
            ClearAfterGameEnding();
            ItemsController.RemoveAllItem();
            ParticleController.ClearParticles();
        }

        public virtual void ClearAtStartGame()
        {
        }

        /// <summary>
        /// Ready for the next game, only while seated in the room.
        /// </summary>
        public void SendReadyRequestOnEndGame()
        {
            if (RoomUtils.JoinedRoom != null && CasinoUserUtils.GetServerPosition(smartFox.MySelf) >= 0)
            {
                UserReadyRequest.SendMessage();
            }
        }
    }
}
