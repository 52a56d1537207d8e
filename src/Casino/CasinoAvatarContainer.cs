/*
 * Runs one seat avatar at a casino table. Callers set state through methods such as StartThinking,
 * ShowImageRank, ShowLevelUp, ShowTooltip and FlyText, and Update then ages that state each frame.
 * Update drains the turn countdown ring, hides the rank, level-up and message displays after four
 * seconds, and re-enables the action button after its cooldown. The seated user is the base
 * container's _user, which the decor and kick methods read. The action-button cooldown is a static
 * timestamp shared by every avatar.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace Casino
{
    public abstract class CasinoAvatarContainer : BaseAvatarContainer
    {
        public static class ActionSprite
        {
            public static string INVITE = "Invite";
            public static string SITDOWN = "button_sitdown";
        }

        public enum ActionType
        {
            NONE,
            INVITE,
            SITDOWN,
            KICK
        }

        /// <summary>
        /// Callback and argument for the action button, stored by ShowActionButton and invoked by
        /// OnClickActionButton.
        /// </summary>
        private Context.OnDeletegateObject _onActionClick;
        /// <summary>
        /// Callback and argument run when the countdown reaches its limit; StopThinking clears
        /// both.
        /// </summary>
        private Context.OnDeletegateObject _onThinkingTimeout;
        private object _actionParam;
        private object _thinkingParam;

        /// <summary>
        /// UpdateThinking does nothing while this is false.
        /// </summary>
        private bool _isThinking;
        private float _thoughtTime; // thời gian mà player đã suy nghĩ
        private float _maxThinkingTime; // thời gian tối đa mà player được suy nghĩ
        private bool _remind; // reminding thinking

        public GameObject thinkingObject;
        public GameObject actionButton;
        public GameObject foldTexture;
        public GameObject faultSprite;
        public UILabel flyTextLabel;
        [SerializeField]
        private Vector3 _flyTextPosition;

        [SerializeField]
        private UILabel _messageLabel;

        [SerializeField]
        private GameObject _messagePanel;

        /// <summary>
        /// Seconds left before Update hides the message panel; ShowMessage resets it to 4.
        /// </summary>
        private float _tableMessagetimeLeft = 0f;

        /// <summary>
        /// Type of the message now on screen; ShowMessage compares it to decide between appending
        /// and replacing.
        /// </summary>
        private CasinoEnum.CasinoTableMessageType _messageType = CasinoEnum.CasinoTableMessageType.tooltip;

        //=======Decor======
        private Sequence _sequence;
        public GameObject decorTexture;
        public GameObject kickButton;
        /// <summary>
        /// Set once a kick is confirmed, so the kick button stays disabled on each refresh until
        /// ResetKick.
        /// </summary>
        protected bool kicked;

        // Autolevel
        public UISprite rankSprite;
        // Level Up
        public UISprite levelUpSprite;

        /// <summary>
        /// Seconds left before Update hides the rank sprite; ShowImageRank sets it to 4.
        /// </summary>
        private float _imageRankTimeLeft;
        /// <summary>
        /// Seconds left before Update hides the level-up sprite; ShowLevelUp sets it to 4.
        /// </summary>
        private float _levelUpTimeLeft;

        /// <summary>
        /// Built on first use by FillGradient.
        /// </summary>
        private Gradient _gradient;

        protected CasinoAvatarContainer()
        {
        }

        /// <summary>
        /// Static, so a click on any avatar's action button starts the 10-second cooldown for all
        /// avatars.
        /// </summary>
        private static DateTime _lastClickAction = DateTime.MinValue;

        /// <summary>
        /// Each countdown runs only while positive. Once a countdown is at or below zero, its clear
        /// call repeats every frame, which keeps that sprite or panel hidden.
        /// </summary>
        protected void Update()
        {
            UpdateThinking();

            if (_imageRankTimeLeft > 0)
            {
                _imageRankTimeLeft -= Time.deltaTime;
            }
            else
            {
                ClearImageRank();
            }

            if (_levelUpTimeLeft > 0)
            {
                _levelUpTimeLeft -= Time.deltaTime;
            }
            else
            {
                ClearLevelUp();
            }
            UpdateActionButton();


            if (_tableMessagetimeLeft > 0)
            {
                _tableMessagetimeLeft -= Time.deltaTime;
            }
            else
            {
                _messagePanel.SetActive(false);
            }
        }

        /// <summary>
        /// The kicked flag and the kick request are sent only when the player confirms the yes/no
        /// prompt; declining changes nothing.
        /// </summary>
        public virtual void OnClickKickButton()
        {
            Debug.Log("OnClickKickButton: " + _user.Id);
            Context.OnDeletegateObject onKick = delegate
            {
                kicked = true;
                kickButton.GetComponent<UIButton>().isEnabled = !kicked;
                CasinoKickRequest.SendMessage(_user.Id);
            };
            Context.Messenger.AddYesNoMessage(Language.KICK_CONFIRM, onKick, null, null, null, string.Empty,
                Language.KICK_YES, string.Empty, true);
        }

        /// <summary>
        /// Seconds since the last action click by any avatar. Starting from DateTime.MinValue, the
        /// first click is always past the cooldown.
        /// </summary>
        private static double SecondsSinceLastClick
        {
            get
            {
                return (DateTime.Now - _lastClickAction).TotalSeconds;
            }
        }

        /// <summary>
        /// Polled from Update; re-enables the action button once 10 seconds have passed since the
        /// last click.
        /// </summary>
        private void UpdateActionButton()
        {
            if (actionButton.GetComponent<UIButton>().isEnabled == false && SecondsSinceLastClick >= 10)
            {
                actionButton.GetComponent<UIButton>().isEnabled = true;
            }
        }

        /// <summary>
        /// If called within 10 seconds of the previous click, the callback is skipped, but the
        /// button is still disabled and the timer restarts. Example: calls at 0 s and 6 s keep the
        /// button disabled until 16 s.
        /// </summary>
        public void OnClickActionButton()
        {
            if (_onActionClick == null)
            {
                return;
            }

            if (SecondsSinceLastClick >= 10)
            {
                _onActionClick.Invoke(_actionParam);
            }

            actionButton.GetComponent<UIButton>().isEnabled = false;
            _lastClickAction = DateTime.Now;
        }

        public override void UpdateUserInfo(Sfs2X.Entities.User user)
        {
            base.UpdateUserInfo(user);

            UpdateUserDecor(user);
            UpdateUserKick(user);
        }

        /// <summary>
        /// Only a change to currentDecorId in the event's changedVars refreshes the decor; a null
        /// _user after the base update stops here.
        /// </summary>
        public override void UpdateUserInfo(Sfs2X.Core.BaseEvent variables)
        {
            base.UpdateUserInfo(variables);

            if (_user == null) return;

            var changedVars = (ArrayList)variables.Params["changedVars"];
            if (changedVars.Contains("currentDecorId"))
            {
                UpdateUserDecor(_user);
            }
        }

        /// <summary>
        /// Reads the seated user (_user). Shows the decor texture and loads it from its path only
        /// when the decor id is not -1 and the path is non-empty; otherwise the texture is hidden.
        /// </summary>
        public void UpdateUserDecor(Sfs2X.Entities.User user)
        {
            var decorPath = CasinoUserUtils.GetDecorPath(_user);
            var decorId = CasinoUserUtils.GetDecorId(_user);
            if (decorId != -1 && !string.IsNullOrEmpty(decorPath))
            {
                decorTexture.SetActive(true);
                Joker2XUtils.LoadImage(decorTexture, decorPath, false);
            }
            else
            {
                decorTexture.SetActive(false);
            }
        }

        public void UpdateUserKick(Sfs2X.Entities.User user)
        {
            // The kick button appears only on other players' seats and only when the local player
            // owns the room; its enabled state follows kicked.
            if (!_user.IsItMe && RoomUtils.MeIsRoomOwner())
            {
                kickButton.SetActive(true);
                kickButton.GetComponent<UIButton>().isEnabled = !kicked;
            }
            else
            {
                kickButton.SetActive(false);
            }

        }

        /// <summary>
        /// The rank key is turned into a sprite name through Localization, and Update hides the
        /// sprite after 4 seconds.
        /// </summary>
        public virtual void ShowImageRank(string rank)
        {
            string rankTexture = Localization.Get(rank);

            _imageRankTimeLeft = 4f;
            rankSprite.spriteName = rankTexture;
            rankSprite.gameObject.SetActive(true);
            rankSprite.transform.localScale = Vector3.zero;
            rankSprite.MakePixelPerfect();
        }

        public virtual void ClearImageRank()
        {
            rankSprite.gameObject.SetActive(false);
        }

        public void ShowLevelUp()
        {
            _levelUpTimeLeft = 4f;
            levelUpSprite.gameObject.SetActive(true);
        }

        public void ClearLevelUp()
        {
            if (levelUpSprite != null)
            {
                levelUpSprite.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The ring starts from the time already spent, so a countdown can resume part way.
        /// Example: thoughtTime 5 and maxTime 20 give 1 - 5/20 = 0.75.
        /// </summary>
        public void StartThinking(float thoughtTime, float maxTime, bool remind, Context.OnDeletegateObject onThinkingTimeout = null, object thinkingParam = null)
        {
            Debug.Log("StartThinking: thoughtTime: " + thoughtTime + " ,maxTime: " + maxTime);
            this._isThinking = true;
            this._thoughtTime = thoughtTime;
            this._maxThinkingTime = maxTime;
            this._remind = remind;
            float amount = 1 - _thoughtTime / maxTime;
            SetFillAmount(amount);
            this._onThinkingTimeout = onThinkingTimeout;
            this._thinkingParam = thinkingParam;
        }

        public void StopThinking(string debug)
        {
            this._isThinking = false;
            this._thoughtTime = 0;
            this._remind = false;
            SetFillAmount(0);
            this._onThinkingTimeout = null;
            this._thinkingParam = null;
        }

        public void OnThinkingTimeOut()
        {
            Debug.Log("OnThinkingTimeOut");
            if (_onThinkingTimeout != null)
            {
                _onThinkingTimeout.Invoke(_thinkingParam);
            }
        }

        /// <summary>
        /// Adds frame time until the limit is reached. For the local player with remind set, the
        /// reminder fires once when under 5 seconds remain, for example at 15.02 of 20.
        /// </summary>
        private void UpdateThinking()
        {
            if (_isThinking)
            {
                if (_thoughtTime < _maxThinkingTime)
                {
                    _thoughtTime += Time.deltaTime;
                    float amount = 1 - _thoughtTime / _maxThinkingTime;
                    SetFillAmount(amount);
                    if (_user != null)
                    {
                        if (_user.IsItMe && _remind && (_maxThinkingTime - _thoughtTime) < 5)
                        {
                            // Cleared first so the reminder plays only once per countdown.
                            _remind = false;
                            RemindThinking();
                        }
                    }
                }
                else
                {
                    // The timeout callback must run before StopThinking, which nulls the callback
                    // and its argument.
                    OnThinkingTimeOut();
                    StopThinking("UpdateThinking");
                }
            }
        }

        private void RemindThinking()
        {
            MusicManager.instance.PlaySound(CasinoAudioClipName.soundActorRotateRemind);
            // Vibrates only when Context.GameInfo.IsVibrate is set; the sound always plays.
            if (Context.GameInfo.IsVibrate)
            {
                Context.GameInfo.Vibrate();
            }
        }

        /// <summary>
        /// Colours and fills the thinking sprite from the same amount, 1 for a full ring and 0 for
        /// empty. Nothing happens without a thinking object.
        /// </summary>
        private void SetFillAmount(float amount)
        {
            if (thinkingObject != null)
            {
                var thinkingSprite = thinkingObject.GetComponent<UISprite>();
                thinkingSprite.color = FillGradient.Evaluate(amount);
                thinkingSprite.fillAmount = amount;
            }
        }

        public Vector3 GetAvatarParentLocalPosition()
        {
            return gameObject.transform.parent.localPosition;
        }

        public Vector3 GetAvatarWorldPosition()
        {
            return gameObject.transform.position;
        }

        /// <summary>
        /// Green at full fill, blending to yellow at half. Below half the colour stays yellow
        /// because it lies before the first key, and alpha is 0.6 throughout.
        /// </summary>
        private Gradient FillGradient
        {
            get
            {
                if (this._gradient == null)
                {
                    GradientColorKey[] colorKeys = new GradientColorKey[2];
                    GradientAlphaKey[] alphaKeys = new GradientAlphaKey[2];
                    this._gradient = new Gradient();
                    // yellow at 50%
                    colorKeys[0].color = Color.yellow;
                    colorKeys[0].time = 0.5f;
                    // green at 100%
                    colorKeys[1].color = Color.green;
                    colorKeys[1].time = 1.0f;
                    // Blend alpha 0.6f:   
                    alphaKeys[0].alpha = 0.6f;
                    alphaKeys[0].time = 0.0f;
                    // Blend alpha 0.6f:   
                    alphaKeys[1].alpha = 0.6f;
                    alphaKeys[1].time = 1f;

                    _gradient.SetKeys(colorKeys, alphaKeys);
                }
                return this._gradient;
            }
        }

        public void ResetKick()
        {
            kicked = false;
        }

        /// <summary>
        /// Clears the fly text and the fold and fault markers, and drops the user unless it is the
        /// local player, whose reference is kept.
        /// </summary>
        public virtual void SetEmpty()
        { 
            //reset UI
            flyTextLabel.text = string.Empty;
            if (_user != null)
            {
                if (!_user.IsItMe)
                {
                    _user = null;
                }
            }
            ShowFoldTexture(false);
            ShowFaultSprite(false);
        }

        /// <summary>
        /// The action button and avatar button are shown in turn: showing one hides the other.
        /// </summary>
        public override void ShowAvatarButton(bool isShow)
        {
            base.ShowAvatarButton(isShow);
            actionButton.SetActive(!isShow);
        }

        /// <summary>
        /// Swaps the avatar button for the action button. It stores the callback and argument that
        /// OnClickActionButton passes on, and the sprite name sets the button's normal look.
        /// </summary>
        public void ShowActionButton(string normalSprite, Context.OnDeletegateObject onActionClick = null, object actionParam = null)
        {
            ShowAvatarButton(false);
            _onActionClick = onActionClick;
            _actionParam = actionParam;
            actionButton.GetComponent<UIButton>().normalSprite = normalSprite;
        }

        public void ShowFoldTexture(bool isShow)
        {
            foldTexture.SetActive(isShow);
            if (isShow)
            {
                // The marker pops in at three times its size, then shrinks to normal over 0.3
                // seconds after a 0.15-second delay.
                foldTexture.transform.localScale = Vector3.one * 3f;
                foldTexture.transform.DOScale(Vector3.one, 0.3f).SetDelay(0.15f);
            }
        }

        public void ShowFaultSprite(bool isShow)
        {
            faultSprite.SetActive(isShow);
        }

        /// <summary>
        /// Gives the label warm yellow-to-orange gradient colours and returns the 2.5-second
        /// animation length from DoFlyText.
        /// </summary>
        public float FlyText(string text)
        {
            flyTextLabel.gradientBottom = new Color(255f / 255f, 251f / 255f, 145f / 255f);
            flyTextLabel.gradientTop = new Color(255f / 255f, 176f / 255f, 40f / 255f);
            flyTextLabel.effectColor = new Color(85f / 255f, 52f / 255f, 20f / 255f);
            return DoFlyText(text);
        }

        /// <summary>
        /// Same as FlyText but with grey-to-white colours.
        /// </summary>
        public float FlyTextGrey(string text)
        {
            flyTextLabel.gradientBottom = Color.grey;
            flyTextLabel.gradientTop = Color.white;
            flyTextLabel.effectColor = new Color(75f / 255f, 75f / 255f, 75f / 255f);
            return DoFlyText(text);
        }

        /// <summary>
        /// Hides the label and puts it back at the origin, ready for the next fly text.
        /// </summary>
        public void HideFlyText()
        {
            flyTextLabel.gameObject.SetActive(false);
            flyTextLabel.text = string.Empty;
            flyTextLabel.transform.localPosition = Vector3.zero;
        }

        private float DoFlyText(string text)
        {
            flyTextLabel.gameObject.SetActive(true);
            // Text longer than 10 characters is cut: "+12,500,000" shows as "+12,500,00".
            if (text.Length > 10)
            {
                text = text.Substring(0, 10);
            }
            flyTextLabel.transform.DOKill();
            flyTextLabel.transform.localPosition = Vector3.zero;
            flyTextLabel.text = text;
            // The label restarts from the origin each time, its earlier tweens killed. The scale
            // tween has the same 2.5 seconds as the move and serves as the timer that hides the label.
            flyTextLabel.transform.DOLocalMove(_flyTextPosition, 2.5f).SetEase(Ease.OutExpo);
            flyTextLabel.transform.DOScale(Vector3.one, 2.5f).OnComplete(delegate()
            {
                HideFlyText();
            });
            return 2.5f;
        }

        /// <summary>
        /// Sums the parent's local position, the fly-text target offset and this avatar's local
        /// position.
        /// </summary>
        public Vector3 getEmotePosition()
        {
            return transform.parent.localPosition + _flyTextPosition + transform.localPosition;
        }

        public void ShowTooltip(string message)
        {
            ShowMessage(message, CasinoEnum.CasinoTableMessageType.tooltip);
        }

        public void ShowChat(string message)
        {
            ShowMessage(message, CasinoEnum.CasinoTableMessageType.chat);
        }

        /// <summary>
        /// Empties and hides the bubble at once, and zeroes the timer so Update keeps it hidden.
        /// </summary>
        public void ClearTooltip()
        {
            _messageLabel.text = string.Empty;
            _tableMessagetimeLeft = 0f;
            _messagePanel.SetActive(false);
        }

        /// <summary>
        /// While a message is still showing, one of the same type is appended on a new line and one
        /// of another type replaces it; either way the 4-second timer restarts. Example: two chats
        /// within 4 seconds show both lines, while a tooltip followed by a chat shows only the
        /// chat.
        /// </summary>
        private void ShowMessage(string message, CasinoEnum.CasinoTableMessageType messageType)
        {
            // ResizeFreely lets the label take its natural width, so the check below can measure
            // it.
            _messageLabel.overflowMethod = UILabel.Overflow.ResizeFreely;

            if (this._tableMessagetimeLeft > 0)
            {
                if (messageType != _messageType)
                {
                    _messageType = messageType;
                    _messageLabel.text = message;
                }
                else
                {
                    _messageLabel.text = this._messageLabel.text + "\n" + message;
                }

                this._tableMessagetimeLeft = 4f;
            }
            else
            {
                _messageType = messageType;
                this._tableMessagetimeLeft = 4f;
                this._messageLabel.text = message;
                this._messagePanel.SetActive(true);
            }

            // Text wider than 162 is wrapped at that width and grows in height instead.
            // ProcessText lays it out again at once so the new size applies now.
            if (_messageLabel.width > 162)
            {
                _messageLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
                _messageLabel.width = 162;
                _messageLabel.ProcessText();
            }
        }

        public Sfs2X.Entities.User GetUser()
        {
            return _user;
        }
    }
}
