/*
 * Handles a server message that opens a raising turn in a Liêng hand. It reads the maximum raise
 * from the event parameters, caps it at the local player's chips, and configures the raise slider
 * with five quick-raise presets and labels. UpdateGUI clears cards and pot chips and runs a chip
 * animation registered in casinoAnimationDictionary under RAISE_TIME. RunMessage builds the
 * response, binds the event and scene, and runs it.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using System;
using Sfs2X.Entities;
using Sfs2X.Entities.Variables;
using Sfs2X.Requests;
using Sfs2X.Core;

namespace Lieng
{
    public class LiengRaiseTimeResponse : LiengBaseResponse
    {
        /// <summary>
        /// Mức tố tối đa của user
        /// </summary>
        public int maxRaise = 0;
        public override void UpdateBusiness()
        {
            liengGameScene.isPlay = true;
            ISFSObject sfsObject = (ISFSObject)evt.Params["params"];
            // Caps the server limit at the local player's chip count, e.g. server sends 500 while
            // the player holds 300, so maxRaise becomes 300.
            this.maxRaise = sfsObject.GetInt("r-maxRaise");

            if (JokerUserUtils.GetChip(SmartFoxConnection.Connection.MySelf) < this.maxRaise)
            {
                this.maxRaise = JokerUserUtils.GetChip(SmartFoxConnection.Connection.MySelf);
            }

            if (JokerUserUtils.GetChip(SmartFoxConnection.Connection.MySelf) < this.maxRaise)
            {
                this.maxRaise = JokerUserUtils.GetChip(SmartFoxConnection.Connection.MySelf);
            }

            int[] values = new int[5];
            int betRoomChip = Context.GetBetRoomChipByGroup(Context.currentGroupIndex);
            for (int i = 0; i < values.Length - 1; i++)
            {
                // The first four presets are multiples of the room bet, e.g. bet 100 gives 100,
                // 200, 300, 400; they are not capped by maxRaise.
                values[i] = (betRoomChip * (i + 1));
            }

            // The fifth preset is always the capped maximum, which the all-in label refers to.
            values[4] = this.maxRaise;

            liengGameScene.raiseUISlider.SetMinMaxValueStyleLieng(0, maxRaise, values, this.liengGameScene, "OnQuickRaiseButton");
            liengGameScene.raiseUISlider.value = 0;
            liengGameScene.raiseUISlider.labelValue.text = "0";

            liengGameScene.allinLabel.text = Language.ALL_IN;

        }

        public override void UpdateGUI()
        {
            liengGameScene.raiseUISlider.SetMinMaxValue(0, this.maxRaise);

            liengCardController.RemoveAllCard();
            liengChipController.potChipContainerScipts.RemoveAllChip(true);

            BaseAnimation animation = new LiengRaiseTimeChipAnimation(
                this, 
                delegate {
                    casinoAnimationDictionary.Remove(LiengConstant.AnimationType.RAISE_TIME);
                },
                delegate {
                    casinoAnimationDictionary.Remove(LiengConstant.AnimationType.RAISE_TIME);
                });
            // Both callbacks remove this key, so the entry lasts only while the animation runs.
            casinoAnimationDictionary.Add(LiengConstant.AnimationType.RAISE_TIME, animation);
            animation.Run();
        }

        protected override String Dump
        {
            get
            {
                return this.GetType().Name;
            }
        }

        /// <summary>
        /// Static entry point used to dispatch this message type to the given scene.
        /// </summary>
        public static void RunMessage(BaseEvent baseEvent, BaseScene gameScene)
        {
            BaseResponse response = new LiengRaiseTimeResponse();
            response.SetParams(baseEvent, gameScene);
            response.Run(true);
        }
    }
}
