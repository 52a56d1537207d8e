/*
 * Handles the start of a Liêng hand, with all work done in UpdateGUI. It reads the acting user's
 * id and the maximum raise from the event parameters, capping the raise at the local player's
 * chips. It finishes any dealing animation, resets the deck, makes the actor's card container
 * clickable when the actor has a seat, starts the actor's thinking timer, and fills the raise
 * slider with the same five presets as the raise-time response. Function buttons are enabled only
 * when the actor is the local user.
 */
using UnityEngine;
using System.Xml.Serialization;
using Sfs2X.Entities.Data;
using System;
using Sfs2X.Entities;
using Sfs2X.Entities.Variables;
using Sfs2X.Requests;
using Sfs2X.Core;

namespace Lieng
{
    public class LiengStartGameResponse : LiengBaseResponse
    {
        /// <summary>
        /// Mức tố tối đa của user
        /// </summary>
        public int maxRaise = 0;

        public override void UpdateBusiness()
        { 
        }

        public override void UpdateGUI()
        {
            ISFSObject sfsObject = (ISFSObject)evt.Params["params"];
            int actorId = sfsObject.GetInt("sfsId");
            
            User currentUser = SmartFoxConnection.Connection.UserManager.GetUserById(actorId);
            // Capped at the local player's chips, e.g. limit 800 with 250 chips held gives 250.
            this.maxRaise = sfsObject.GetInt("r-maxRaise");

            if (JokerUserUtils.GetChip(SmartFoxConnection.Connection.MySelf) < this.maxRaise)
            {
                this.maxRaise = JokerUserUtils.GetChip(SmartFoxConnection.Connection.MySelf);
            }

            // Finishes any running deal animation before the deck is reset below.
            liengGameScene.AnimationDictionary.ForceCompleteAnimation(LiengConstant.AnimationType.DEALCARD);

            // reset card
            this.liengCardController.ResetDeckCards();

            // force collider box
            if (LiengUserUtils.GetLocalPosition(currentUser) >= 0)
            {
                // A negative local position means the actor has no seat here, so no container is
                // touched; otherwise its cards get colliders and are laid out again.
                this.liengCardController.GetCardContainer(LiengUserUtils.GetLocalPosition(currentUser)).hasChildBoxCollider = true;
                this.liengCardController.GetCardContainer(LiengUserUtils.GetLocalPosition(currentUser)).ForceReposition();
            } 

            // Thinking time comes from the current room group and is used as the duration of the
            // actor's timer.
            int thingkingTime = Context.GetGroupThinkingTimeByGroup(Context.currentGroupIndex);

            this.liengAvatarController.StartThinking(LiengUserUtils.GetLocalPosition(currentUser), 0, thingkingTime, true, null, null);

            int[] values = new int[5];
            int betRoomChip = Context.GetBetRoomChipByGroup(Context.currentGroupIndex);
            for (int i = 0; i < values.Length - 1; i++)
            {
                // Presets are bet multiples, e.g. bet 50 gives 50, 100, 150, 200, with maxRaise as
                // the fifth entry.
                values[i] = (betRoomChip * (i + 1));
            }
            
            values[4] = this.maxRaise;

            liengGameScene.raiseUISlider.SetMinMaxValueStyleLieng(0, maxRaise, values, this.liengGameScene, "OnQuickRaiseButton");
            liengGameScene.raiseUISlider.value = 0;
            liengGameScene.raiseUISlider.labelValue.text = "0";

            liengGameScene.allinLabel.text = Language.ALL_IN;

            // If the actor id did not resolve to a user, this branch is skipped and the buttons
            // are disabled.
            if (currentUser != null && currentUser.IsItMe)
            {
                // Resets the check button's label to the check text for the local player's turn.
                liengGameScene.checkButton.transform.FindChild("Label").GetComponent<UILabel>().text = LiengLanguage.CHECK;
                liengGameScene.EnableFunctionButton(true);
            }
            else
            {
                liengGameScene.EnableFunctionButton(false);
            }
        }

        protected override String Dump
        {
            get
            {
                return this.GetType().Name;
            }
        }

        /// <summary>
        /// Static entry point that builds the response for the given Liêng scene and runs it.
        /// </summary>
        public static void RunMessage(BaseEvent baseEvent, LiengGameScene liengGameScene)
        {
            BaseResponse response = new LiengStartGameResponse();
            response.SetParams(baseEvent, liengGameScene);
            response.Run(true);
        }
    }
}
