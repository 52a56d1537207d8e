/*
 * Drives seat avatars and turn countdowns for the SAM game scene. The GameScene property finds and
 * caches the SAMGameScene component, whose timerController runs the scene-wide raise timer.
 * Per-seat countdowns go through avatarContainerScipts, indexed by local position.
 * RepaintTimeThinking rebuilds the acting user's countdown from room state: it derives the time
 * already used, stops the current countdown and restarts it on that user's seat.
 */
using UnityEngine;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Logging;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Util;
using Casino;

namespace Sam
{
    public class SAMAvatarController : CasinoAvatarController
    {
        public SAMAvatarController()
        {
        }

        GameScene _samGameScene;

        protected override GameScene GameScene
        {
            get
            {
                // GetComponent is called only while the cache is empty; later reads reuse the
                // stored component.
                if (this._samGameScene == null)
                {
                    this._samGameScene = GetComponent<SAMGameScene>();
                }
                return this._samGameScene;
            }
        }

        public override void RepaintAvatar()
        {
            // Every container is cast to SAMAvatarContainer, so a container of another type throws
            // InvalidCastException; HideCallSam runs on all seats before the base repaint.
            foreach (CasinoAvatarContainer acScript in avatarContainerScipts)
            {
                ((SAMAvatarContainer)acScript).HideCallSam();
            }
            base.RepaintAvatar();
        }

        public void HideCallSam(int localPosition)
        {
            ((SAMAvatarContainer)avatarContainerScipts[localPosition]).HideCallSam();
        }

        public void StopThinkingSam(int localPosition = -1, string debug = "")
        {
            // The default -1 targets no seat and stops the scene's raise timer instead.
            if (localPosition != -1)
            {
                avatarContainerScipts[localPosition].StopThinking(debug);
            }
            else
            {
                ((SAMGameScene) this.GameScene).timerController.StopRaising(string.Empty);
            }
        }

        public void StartThinkingSam(float thoughtTime, float maxTime)
        {
        	((SAMGameScene) this.GameScene).timerController.StartRaise(thoughtTime, maxTime, null, null);
		}

        public override int GetCasinoLocalPosition(User user)
        {
            return SAMUserUtils.GetLocalPosition(user);
        }

        public override void RepaintTimeThinking()
        {
            UnityEngine.Debug.Log("RepaintTimeThinking");
            User timeOutPlayer = SAMRoomUtils.GetActor("RepaintScene");
            if (timeOutPlayer != null)
            {
                int maxThinking = Context.GetGroupThinkingTimeByGroup(Context.currentGroupIndex);
                // Time already used: a group limit of 20 with 15 remaining gives 5, so the
                // countdown resumes partway.
                int thoughtTime = maxThinking - SAMRoomUtils.GetRemainThinkingTime();
                StopThinking( "RepaintScene");
                // -1 means the acting user has no seat here, so the countdown stays stopped.
                if (SAMUserUtils.GetLocalPosition(timeOutPlayer) == -1)
                {
                	UnityEngine.Debug.Log(timeOutPlayer.Id + " is viewer");
                    return;
                }
                // The callback given to the seat sends a fold request tagged as a timeout.
                avatarContainerScipts[SAMUserUtils.GetLocalPosition(timeOutPlayer)].StartThinking(thoughtTime, maxThinking, true, (thinkingParam) =>
				{
	                (this.GameScene as SAMGameScene).SendFoldRequest(string.Format("1:Timeout,RepaintTimeThinking thoughtTime: {0} ;maxThinking{1}", thoughtTime, maxThinking));
				}, timeOutPlayer);
            }
        }
    }
}
