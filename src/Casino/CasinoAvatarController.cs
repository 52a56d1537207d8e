/*
 * Drives the row of seat avatars in a card room. Each entry of avatarContainerScipts is one seat,
 * addressed by the local position a subclass computes from a user, and most public methods just
 * forward to the container at that index. RepaintAvatar rebuilds the whole row in a fixed order:
 * it clears every seat, binds the room's players to their seats, refreshes the thinking timers,
 * then puts a sit-down, invite or avatar button on each seat. Per-seat helpers such as FlyText,
 * ShowFold or StartThinking return early for a negative location, which GetCasinoLocalPosition
 * gives for viewers, while the getters index the array directly.
 */
using DG.Tweening;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Requests;
using System.Collections.Generic;
using UnityEngine;

namespace Casino
{
    public abstract class CasinoAvatarController : MonoBehaviour {
        // Avatar Component
        [SerializeField] protected CasinoAvatarContainer[] avatarContainerScipts;

        protected abstract GameScene GameScene { get; }
        /// <summary>
        /// Must return the seat index for the user, or -1 for a user who only watches;
        /// RepaintAvatarButton relies on -1 to skip viewers.
        /// </summary>
        public abstract int GetCasinoLocalPosition(User user);
        public abstract void RepaintTimeThinking();

        // ------
        // Avatar Container Component
        // ------
        public virtual void RepaintAvatar() {
            // Order matters: every seat is cleared first so no stale avatar survives, and
            // RepaintActionButton runs last because it chooses each seat's button from IsEmpty,
            // after the earlier steps have set it.
            EmptyAvatarContainer();
            RepaintAvatarButton();
            RepaintTimeThinking();
            RepaintActionButton();
        }

        public void RepaintAvatarButton() {
            Debug.Log("RepaintAvatarButton");
            // A null user list returns at once, leaving the seats as the previous step left them.
            List<User> userList = RoomUtils.GetUserList();
            if(userList == null) {
                return;
            }
            for(int i = 0; i < userList.Count; i++) {
                User user = userList[i];
                // -1 marks a viewer, who has no seat and gets no avatar button.
                if(GetCasinoLocalPosition(user) == -1) {
                    Debug.Log(user.Id + " is viewer");
                    continue;
                }
                // The click handler captures user from this iteration, so each seat's button acts
                // on its own occupant: tapping another player shows that player in the friend box,
                // while tapping your own avatar only fetches the decor box object.
                avatarContainerScipts[GetCasinoLocalPosition(user)].SetButtonParams(user, (o) => {
                    if(!user.IsItMe) {
                        GameObject friendBox = StaticGameObject.GetGameObject("Prefabs/Casino/Boxs/FriendBox");
                        if(friendBox != null) {
                            CasinoFriendBox script = friendBox.GetComponent<CasinoFriendBox>();
                            if(script != null) {
                                script.ShowInfo(user);
                            } else {
                                UnityEngine.Debug.LogError("asinoFriendBox is null");
                            }
                        } else {
                            UnityEngine.Debug.LogError("staticObject is null");
                        }
                    } else {
                        StaticGameObject.GetGameObject("Prefabs/Casino/Boxs/DecorBox");
                    }
                }, null);
            }
        }

        public void StopThinking(string debug) {
            // Stops the countdown on every seat; debug is handed through to each container
            // unchanged.
            for(int i = 0; i < avatarContainerScipts.Length; i++) {
                avatarContainerScipts[i].StopThinking(debug);
            }
        }

        public void RepaintActionButton() {
            for(int i = 0; i < avatarContainerScipts.Length; i++) {
                // Empty seats get an action button that carries the seat index i as its parameter;
                // occupied seats get their avatar button shown instead.
                if(avatarContainerScipts[i].IsEmpty() == true) {
                    User me = SmartFoxConnection.Connection.MySelf;
                    // A negative server position means the local user is not seated, so empty
                    // seats offer sitting down instead of inviting. An unseated user sees the server
                    // seats unchanged, so the seat index is the server seat asked for.
                    if(CasinoUserUtils.GetServerPosition(me) < 0) {
                        avatarContainerScipts[i].ShowActionButton(CasinoAvatarContainer.ActionSprite.SITDOWN, delegate (object obj) {
                            // The boxed seat index i comes back as obj and is unboxed to request
                            // that seat.
                            CasinoSitDownRequest.SendMessage((int)obj);
                        }, i);
                        continue;
                    }
                    // A seated local user cannot sit down again, so empty seats offer an invite
                    // that requests the invite list.
                    avatarContainerScipts[i].ShowActionButton(CasinoAvatarContainer.ActionSprite.INVITE, delegate (object obj) {
                        InviteListRequest.SendMessage();
                    }, i);
                    continue;
                }
                avatarContainerScipts[i].ShowAvatarButton(true);
            }
        }

        public void UpdateAvatarContainer() {
            for(int i = 0; i < avatarContainerScipts.Length; i++) {
                avatarContainerScipts[i].UpdateUserInfo();
            }
            Debug.Log("Update avatar container");
        }

        /// <summary>
        /// Calls SetEmpty on every seat; RepaintAvatar relies on this to drop all avatars before
        /// rebinding the current players.
        /// </summary>
        public void EmptyAvatarContainer() {
            Debug.Log("EmptyAvatarContainer");
            for(int i = 0; i < avatarContainerScipts.Length; i++) {
                avatarContainerScipts[i].SetEmpty();
            }
        }

        public void HideFlyText() {
            foreach (var avatarContainer in avatarContainerScipts)
            {
                avatarContainer.HideFlyText();
            }
        }

        /// <summary>
        /// Returns 0 for a negative location without touching any seat, otherwise whatever the
        /// container's FlyText returns, so a viewer's location always yields 0.
        /// </summary>
        public float FlyText(int location, string text) {
            if(location < 0) {
                return 0;
            }
            return avatarContainerScipts[location].FlyText(text);
        }

        public float FlyTextGrey(int location, string text) {
            if(location < 0) {
                return 0;
            }
            return avatarContainerScipts[location].FlyTextGrey(text);
        }

        /// <summary>
        /// No negative guard here: location must be from 0 to Length - 1, or the array access
        /// throws IndexOutOfRangeException.
        /// </summary>
        public Transform GetTransform(int location) {
            return avatarContainerScipts[location].transform;
        }

        /// <summary>
        /// Show/hide fold image.
        /// </summary>
        public void ShowFold(int location, bool isShow) {
            if(location < 0) {
                return;
            }
            avatarContainerScipts[location].ShowFoldTexture(isShow);
        }
        public void ShowFault(int location, bool isShow) {
            if(location < 0) {
                return;
            }
            avatarContainerScipts[location].ShowFaultSprite(isShow);
        }

        public void ShowTooltip(int location, string message) {
            if(location < 0) {
                return;
            }
            avatarContainerScipts[location].ShowTooltip(message);
        }

        public void ShowChat(int location, string message) {
            if(location < 0) {
                return;
            }
            avatarContainerScipts[location].ShowChat(message);
        }

        public void ClearTooltip(int location) {
            if(location < 0) {
                return;
            }
            avatarContainerScipts[location].ClearTooltip();
        }

        public void ClearAllLevelUp() {
            for(int i = 0; i < avatarContainerScipts.Length; i++) {
                avatarContainerScipts[i].ClearLevelUp();
            }
        }

        public void ClearAllTooltip() {
            for(int i = 0; i < avatarContainerScipts.Length; i++) {
                // Goes through ClearTooltip, whose negative check never triggers here because i
                // starts at 0.
                ClearTooltip(i);
            }
        }

        public void ResetKickState() {
            for(int i = 0; i < avatarContainerScipts.Length; i++) {
                avatarContainerScipts[i].ResetKick();
            }
        }

        /// <summary>
        /// Like the getters below, this indexes the array without a check, so a viewer's -1 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void ShowLevelUp(int location) {
            avatarContainerScipts[location].ShowLevelUp();
        }

        public void ShowImageRank(int location, string rank) {
            avatarContainerScipts[location].ShowImageRank(rank);
        }

        public void ClearImageRank(int location) {
            avatarContainerScipts[location].ClearImageRank();
        }

        public void ClearAllImageRank() {
            for(int i = 0; i < avatarContainerScipts.Length; i++) {
                ClearImageRank(i);
            }
        }

        public void UpdateUserInfo(int location) {
            if(location < 0) {
                return;
            }
            avatarContainerScipts[location].UpdateUserInfo();
        }

        /// <summary>
        /// This overload passes the server event on to the container's own overload instead of
        /// refreshing from stored data.
        /// </summary>
        public void UpdateUserInfo(int location, BaseEvent variables) {
            if(location < 0) {
                return;
            }
            avatarContainerScipts[location].UpdateUserInfo(variables);
        }

        public Vector3 GetAvatarPosition(int location) {
            return avatarContainerScipts[location].transform.position;
        }

        public CasinoAvatarContainer GetAvatarContainer(int location) {
            return avatarContainerScipts[location];
        }

        public User GetAvatarUser(int location) {
            return avatarContainerScipts[location].GetUser();
        }

        public Vector3 GetAvatarParentLocalPosition(int location) {
            return avatarContainerScipts[location].GetAvatarParentLocalPosition();
        }

        public Vector3 GetEmotePosition(int location) {
            return avatarContainerScipts[location].getEmotePosition();
        }

        //Return sequence in the same context
        public Sequence[] RotateAvatarContainer(Context.OnDeletegateNone onComplete, float duration) {
            // One sequence per seat, all built in the same frame with equal durations so they run
            // side by side, and the caller gets every one of them back.
            Sequence[] seq = new Sequence[avatarContainerScipts.Length];

            for(int i = 0; i < avatarContainerScipts.Length; i++) {
                GameObject avatar = avatarContainerScipts[i].gameObject;
                seq[i] = DOTween.Sequence();
                // The first half turns the seat edge-on by rotating it 90 degrees about Y. The
                // midpoint callback repaints while the seat is edge-on, and the second half turns
                // it back to 0, so the new state shows as the seat flips back. For example,
                // duration 1 gives two 0.5 s halves.
                seq[i].Append(avatar.transform.DOLocalRotate(new Vector3(0f, 90f, 0f), duration / 2, RotateMode.Fast));
                seq[i].AppendCallback(() => {
                    // Runs once per seat, so one rotation repaints the scene Length times.
                    GameScene.RepaintScene("SitdownAnimation");
                });
                seq[i].Append(avatar.transform.DOLocalRotate(new Vector3(0f, 0f, 0f), duration / 2, RotateMode.Fast));
            }
            // onComplete is attached only to the first seat's sequence; with equal durations it
            // fires when that seat has turned back, about when the others finish too.
            seq[0].AppendCallback(() => {
                onComplete();
            });

            return seq;
        }

        public void StartThinking(int localPosition, float thoughtTime, float maxTime, bool remind, Context.OnDeletegateObject onThinkingTimeout = null, object thinkingParam = null) {
            if(localPosition < 0) {
                return;
            }
            // Forwards every argument unchanged to the seat's container; a negative localPosition
            // starts nothing.
            avatarContainerScipts[localPosition].StartThinking(thoughtTime, maxTime, remind, onThinkingTimeout, thinkingParam);
        }
    }
}
