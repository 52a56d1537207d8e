/*
 * Handles a player's raise. It reads the raiser, a tooltip message, the current max raise and a
 * chip value, then shows the tooltip at the raiser's seat. Next it rebuilds the slider range and
 * quick values, enables raising only for a playing local user while raising is possible, and runs
 * the raise chip animation.
 */
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

namespace BaCay
{
    public class BCRaiseResponse : BCBaseResponse
    {
        private string _message;
        private int _maxRaise;
        public int localPosition;
        public int chip;
        
        User _user;
        
        public override void UpdateBusiness()
        {
            SFSObject parameters = (SFSObject)evt.Params["params"];
            int sfsId = parameters.GetInt("sfsId");

            _message = parameters.GetUtfString("data");
            _user = SmartFoxConnection.Connection.UserManager.GetUserById(sfsId);
            _maxRaise = parameters.GetInt("r-maxRaise");
            chip = parameters.GetInt("chip");
            

            // Stays -1 when the user cannot be resolved, and UpdateGUI then skips the tooltip.
            localPosition = -1;
            if (_user != null)
            {
                localPosition = BCUserUtils.GetLocalPosition(_user);
            }
        }

        public override void UpdateGUI()
        {
            if (localPosition > -1)
            {
                bcAvatarController.ClearTooltip(localPosition);
                bcAvatarController.ShowTooltip(localPosition, _message);
            }

            // The first four quick values are multiples of the room bet and the last is the max
            // raise. With bet 100 and max 1000, they are 100, 200, 300, 400 and 1000.
            int[] quickValues = new int[5];

            int roomBetChip = Context.GetBetRoomChipByGroup(Context.currentGroupIndex);
            for (int i = 0; i < quickValues.Length - 1; i++)
            {

                quickValues[i] = roomBetChip * (i + 1);
            }
            quickValues[4] = _maxRaise;

            bcGameScene.raiseUISlider.SetMinMaxValue(0, _maxRaise, quickValues, bcGameScene, "OnQuickRaiseButton");
            // Resets a slider value left above the new maximum, updating both the value and its
            // label.
            if (_maxRaise < bcGameScene.raiseUISlider.value)
            {
                bcGameScene.raiseUISlider.value = 0;
                bcGameScene.raiseUISlider.labelValue.text = 0 + string.Empty;
            }

            // Raising turns on only when a raise is still possible (max above 0) and the local
            // user is playing; otherwise it is turned off and the slider is hidden.
            if (_maxRaise > 0 && BCUserUtils.isPlaying())
            {
                bcGameScene.EnableRaiseFunctionAction(true);
            }
            else 
                bcGameScene.EnableRaiseFunctionAction(false);
            
            BaseAnimation pAnimation = new BCRaiseChipAnimation(this, () =>
            {
                casinoAnimationDictionary.Remove(BCConstant.AnimationType.RAISE);
            }, () =>
            {
                casinoAnimationDictionary.Remove(BCConstant.AnimationType.RAISE);
            });
            // Only one RAISE entry is kept in the dictionary; the new animation runs either way.
            if (!casinoAnimationDictionary.ContainsKey(BCConstant.AnimationType.RAISE))
            {
                casinoAnimationDictionary.Add(BCConstant.AnimationType.RAISE, pAnimation);
            }

            pAnimation.Run();
        }
        protected override string Dump
        {
            get { return GetType().Name; }
        }

        public static void RunMessage(Sfs2X.Core.BaseEvent baseEvent, BaseScene gameScene)
        {
            BaseResponse response = new BCRaiseResponse();
            response.SetParams(baseEvent, gameScene);
            response.Run(true);
        }
    }
}
